/*
 * Drives a traffic car along Curvy control points without physics forces. Each frame in the run
 * state it steers toward the target point, snaps to the ground below and tilts to the slope, moves
 * forward, and advances the target when within 6 units. A barrier raycast slows it and its absence
 * speeds it back up; hitting a rigidbody stops it for hitSleepTime seconds, and leaving the
 * trigger named CarMainTrigger destroys it.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class NpcCar : MonoBehaviour 
{
	public CurvySplineSegment target;
	public float rayDistance = 0.5F;
	public Transform ray;
	public LayerMask groundLayer;
	public LayerMask barrierLayer;
	public float speed = 5.0f;

	// Use this for initialization
	void Start () 
	{
		nowSpeed = speed;
	}
	public enum NpcCarState
	{
		run , // 行走
		hit, // 撞到其他车
		pause// 刹车

	}

	public NpcCarState state;

	public float nowSpeed;
	// Update is called once per frame
	void Update () 
	{
		if(state == NpcCarState.run)
		{
			Run ();
		}
	}
	bool DetectBarrier()
	{
		if(Physics.Raycast(ray.position , ray.forward , rayDistance, barrierLayer))
		{
			return true;
		}
		return false;
	}
	public Transform[] wheels;

	void Pause()
	{

	}
	private Vector3 point1;
	private Vector3 point2;
	void Run()
	{
		// Putting the Rigidbody to sleep each frame keeps physics from moving the car while the
		// transform is driven directly.
		GetComponent<Rigidbody> ().Sleep ();
		
		
		// Turns toward the target by a fraction of 2 × deltaTime per frame, giving a smooth curve.
		transform.forward = Vector3.Lerp (transform.forward, (target.transform.position - transform.position).normalized, 2 * Time.deltaTime);
	
		RaycastHit hit;
		// Casts from 10 units above down 20 units, so ground up to 10 units below the car is
		// found.
		if(Physics.Raycast(transform.position + (transform.up * 10), -transform.up , out hit ,20F, groundLayer))
		{
			var y = transform.eulerAngles.y;
			var oldQuat = transform.rotation;
			
			// Setting up rebuilds the rotation and loses the heading; Rotate re-applies the saved
			// yaw about the new up.
			transform.up = hit.normal;
			transform.position = hit.point;
			transform.Rotate(0 , y , 0);
			var newQuat = transform.rotation;
			
			// Restores the old rotation and blends toward the aligned one, so slope changes tilt
			// the car gradually.
			transform.rotation = oldQuat;
			transform.rotation = Quaternion.Lerp (transform.rotation , newQuat , 5 *Time.deltaTime);
			
			
		}
		 transform.Translate(0,0,nowSpeed * Time.deltaTime);
		
	
		if(DetectReachTarget())
		{

			// At a spline's last control point the next segment comes from its TrafficPointInfo,
			// which must be on that object.
			if(target.IsLastControlPoint)
			{

				target = target.GetComponent<TrafficPointInfo> ().GetNextTarget ();

			}
			else
			{

				target = target.NextControlPoint;

			}
		}

		if(DetectBarrier())
		{
			// Brakes at 30 units/s² but recovers at only 3, so stops are quick and restarts slow.
			nowSpeed = Mathf.MoveTowards (nowSpeed , 0 , 30 *Time.deltaTime);
		}
		else
		{
			nowSpeed = Mathf.MoveTowards (nowSpeed , speed , 3 * Time.deltaTime);

		}

		for(int i = 0; i < wheels.Length; i ++)
		{
			wheels [i].transform.Rotate (nowSpeed * Time.deltaTime * 100, 0 ,0);
		}

	
	}
	
	bool DetectReachTarget()
	{
	
		point1 = transform.position;
		point2 = target.transform.position;
		// Heights are zeroed so the 6-unit arrival check is horizontal only.
		point1.y = 0;
		point2.y = 0;
		if(Vector3.Distance (point1 , point2) < 6F)
		{
			return true;
		}
		return false;
	}

	void Hit()
	{
		

	}
	public float hitSleepTime = 5.0f;
	void OnCollisionEnter(Collision collision)
	{
		if(state == NpcCarState.run)
		{
			if(collision.rigidbody != null)
			{
                nowSpeed = 0;
				state = NpcCarState.hit;
				// Returns to run after hitSleepTime; nowSpeed then climbs from 0.
				Invoke ("ChangeToRun" , hitSleepTime);
		
			}
		}
	}
	void OnDrawGizmos()
	{
		if(ray != null)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawLine (ray.position , ray.position + (ray.forward * rayDistance));
		}
	}
	void ChangeToRun()
	{
		state = NpcCarState.run;
	}
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "CarMainTrigger")
		{
			Destroy (gameObject);
		}
	}


}
