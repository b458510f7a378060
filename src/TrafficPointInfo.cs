/*
 * Lists the spline segments a car may continue onto at a junction and draws them as green gizmo
 * lines.
 */
using UnityEngine;
using System.Collections.Generic;
using FluffyUnderware.Curvy;
public class TrafficPointInfo : MonoBehaviour 
{

	public List<CurvySplineSegment> nextSegments = new List<CurvySplineSegment>();

	public CurvySplineSegment GetNextTarget()
	{
		// Chooses uniformly among the listed segments; the list needs at least one entry, since
		// with none index 0 is out of range.
		return 	nextSegments [Random.Range (0 , nextSegments.Count)];
	}

	void OnDrawGizmos()
	{
		Gizmos.color = new Color (0, 1 ,0 ,0.5F);
		for(int i = 0; i < nextSegments.Count; i ++)
		{
			if(nextSegments [i] != null)
			{
				Gizmos.DrawLine (transform.position , nextSegments [i].transform.position);
			}
			
		}
	}
}
