/*
 * Places a checkpoint ring a given distance ahead along a set of Curvy road splines, with a trail
 * of small rings leading to it. IntTarget must first set Target to a control point near the start.
 * CreatRandomPoints spawns the ring, and GetNextPoint walks forward through control points until
 * the distance is covered. GetNextPointOver then moves the ring onto the new Target and fills the
 * gap back to previousPoint with small rings.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class RandomCheckPoint : MonoBehaviour {

	public CurvySpline[] roads;
	public GameObject ringPrefab;
	public GameObject smallRingPrefab;
	public Ring nowRing;

	public CurvySplineSegment Target;
	public CurvySplineSegment previousPoint;

	private float creatPointDistance=100.0f;

	/// <summary>
	/// Chooses the first control point within 100 units of StartPoint, searching roads in order and
	/// then segments. Each road is refreshed before its Segments are read. If nothing is close
	/// enough, Target keeps its old value.
	/// </summary>
	public void IntTarget(Transform StartPoint){
		bool setOk = false;
		for (int i=0; i<roads.Length; i++) {
			roads [i].Refresh ();
			for (int j = 0; j < roads [i].Segments.Count; j++) {
				if(Vector3.Distance(StartPoint.position,roads[i].Segments[j].transform.position)<100f){
					Target = roads[i].Segments[j];
					setOk = true;
					break;
				}
			}
			if(setOk)
				break;
		}
	}

	public void CreatRandomPoints(float distance){//先创造环，再确定方向
		GameObject ring = GameObject.Instantiate(ringPrefab) as GameObject;
		ring.name = "RingPoint";
		ring.transform.parent = this.transform;

		nowRing = ring.GetComponent<Ring> ();

		GetNextPoint (distance, GetNextPointOver);
	}


	public void GetNextPointOver(){
		
		nowRing.transform.position = Target.transform.position;
		nowRing.transform.forward = Target.transform.forward;

		// The integer Random.Range excludes its upper bound, so 3 to 6 small rings are made.
		int numOfSmallPoint = Random.Range (3, 7);
		CreatSmallPoints (previousPoint, Target,numOfSmallPoint);

	}

	public void GetNextPoint(float distance,System.Action callBack){
		float length = 0;
		CurvySplineSegment nextSegment = Target;
		// previousPoint keeps the starting point, so the small rings span from the old target to
		// the new one.
		previousPoint = Target;
		int safeMaxTime = 0;

		// Adds straight-line gaps between successive control points. For a distance of 100 with
		// gaps of 40, 35 and 30, the walk stops after three steps with length 105. safeMaxTime
		// stops the walk after 200 steps.
		while (length < distance&&safeMaxTime<200) {
			length += Vector3.Distance (nextSegment.transform.position, GetNextSegment(nextSegment).transform.position);
			nextSegment = GetNextSegment (nextSegment);
			safeMaxTime++;
		}

		// If the step cap is hit first, Target is unchanged and the callback never runs, so the
		// ring stays at its spawn position.
		if (length >= distance) {
			length = 0;
			Target = nextSegment;
			if(callBack!=null)
			callBack ();
		}
	}

	public CurvySplineSegment GetNextSegment(CurvySplineSegment segment){
		// At the last point of a spline, the walk continues at the point given by its
		// TrafficPointInfo. It recurses in case that point is also a last point.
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
			// Removes every child carrying a Ring component. DestroyImmediate lets the context
			// menu do this outside play mode as well.
			DestroyImmediate (ringInstances [i].gameObject);
		}
	}

	[ContextMenu("TestCreat(Distance=100M)")]
	public void Creat(){

		CreatRandomPoints (creatPointDistance);

	}

	private void CreatSmallPoints(CurvySplineSegment start,CurvySplineSegment next,float number =2){//创建分段
		// With no previousPoint, no small rings are created.
		if (start != null) {

			// Splits the straight line from start to next into number equal steps. For example,
			// number 4 over a 100-unit gap gives 25-unit steps.
			Vector3 smallStep = new Vector3 ((next.transform.position.x - start.transform.position.x) / number, 
			                                 (next.transform.position.y - start.transform.position.y) / number,
			                                 (next.transform.position.z - start.transform.position.z) / number);

			// Euler angles are stepped per axis by the shortest turn, so a turn across 0/360
			// degrees goes the short way.
			Vector3 smallRotaStep = new Vector3 (Mathf.DeltaAngle(start.transform.eulerAngles.x, next.transform.eulerAngles.x) / number, 
			                                     Mathf.DeltaAngle(start.transform.eulerAngles.y, next.transform.eulerAngles.y) / number,
			                                     Mathf.DeltaAngle(start.transform.eulerAngles.z, next.transform.eulerAngles.z) / number);
			
			// Rings go at steps 1 through number. None sits on start, and the last lands exactly
			// on next, where the main ring is.
			for (int i=0; i<number; i++) {
				GameObject ring = GameObject.Instantiate(smallRingPrefab) as GameObject;
				ring.transform.parent = this.transform;

				Vector3 ringPoint = start.transform.position + smallStep * (i+1) ;
				Vector3 ringEulerAngle = start.transform.eulerAngles + smallRotaStep * (i+1) ;

				ring.transform.position = ringPoint;
				ring.transform.eulerAngles = ringEulerAngle;


			}

		}

	}

}
