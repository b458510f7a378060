/*
 * Places a single checkpoint ring a given distance ahead along Curvy road splines. IntTarget must
 * first choose a nearby starting control point. CreatRandomPoints spawns the ring and walks
 * forward, and GetNextPointOver places the ring on the reached point.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class RandomRingAdder : MonoBehaviour {

	public CurvySpline[] roads;
	public GameObject ringPrefab;
	public Ring nowRing;

	public CurvySplineSegment Target;

	private float creatPointDistance =100.0f;

	/// <summary>
	/// Takes the first control point within 50 units of StartPoint, in road then segment order.
	/// Target is unchanged if none is that close.
	/// </summary>
	public void IntTarget(Transform StartPoint){
		bool setOk = false;
		for (int i=0; i<roads.Length; i++) {
			roads [i].Refresh ();
			for (int j = 0; j < roads [i].Segments.Count; j++) {
				if(Vector3.Distance(StartPoint.position,roads[i].Segments[j].transform.position)<50f){
					Target = roads[i].Segments[j];
					setOk = true;
					break;
				}
			}
			if(setOk)
				break;
		}
	}
	
	public void CreatRandomPoints(float distance){
		GameObject ring = GameObject.Instantiate(ringPrefab) as GameObject;
		ring.name = "RingPoint";
		ring.transform.parent = this.transform;
		
		nowRing = ring.GetComponent<Ring> ();
		
		GetNextPoint (distance, GetNextPointOver);
	}
	
	
	public void GetNextPointOver(){
		
		nowRing.transform.position = Target.transform.position;
		// This vector runs from the following control point back to Target, so the ring faces
		// against the spline's direction of travel.
		nowRing.transform.forward = Target.transform.position - GetNextSegment(Target).transform.position;

	}
	
	public void GetNextPoint(float distance,System.Action callBack){
		float length = 0;
		CurvySplineSegment nextSegment = Target;

		int safeMaxTime = 0;
		
		// Adds straight-line gaps between control points until distance is reached, with a limit
		// of 200 steps. For example, gaps of 60 and 50 reach 110 for a distance of 100.
		while (length < distance&&safeMaxTime<200) {
			length += Vector3.Distance (nextSegment.transform.position, GetNextSegment(nextSegment).transform.position);
			nextSegment = GetNextSegment (nextSegment);
			safeMaxTime++;
		}
		
		// If the step limit ends the walk short of distance, Target stays put and the ring is not
		// moved.
		if (length >= distance) {
			length = 0;
			Target = nextSegment;
			if(callBack!=null)
				callBack ();
		}
	}
	
	public CurvySplineSegment GetNextSegment(CurvySplineSegment segment){
		// At the end of a spline, the walk crosses to the point named by its TrafficPointInfo,
		// recursing if that is also an end point.
		if (segment.IsLastControlPoint) {
			return GetNextSegment(segment.transform.GetComponent<TrafficPointInfo>().GetNextTarget());
		}
		else {
			return segment.NextControlPoint;
			
		}
	}
	
	
	[ContextMenu("ClearPoints")]
	void ClearPoints(){
		
		Ring[] ringInstances;
		ringInstances = transform.GetComponentsInChildren<Ring> ();
		for (int i = 0; i < ringInstances.Length; i++) {
			// DestroyImmediate lets this cleanup run from the editor context menu outside play
			// mode.
			DestroyImmediate (ringInstances [i].gameObject);
		}
	}
	
	[ContextMenu("TestCreat(Distance=100M)")]
	public void Creat(){
		
		CreatRandomPoints (creatPointDistance);
		
	}
	

}
