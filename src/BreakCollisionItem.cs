/*
 * Makes a static prop physical once something with a rigidbody touches it, then after a quiet
 * period either destroys it (if it was hit) or removes the added Rigidbody again. A countdown runs
 * in Update; collisions restart it, a qualifying trigger contact pauses it, and the last contact
 * leaving restarts it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BreakCollisionItem : MonoBehaviour
{
	public Transform com;
	
	public bool isHit = false;
	public Rigidbody currentRigidbody;
	  public float checkTime = 5F;
	  /// <summary>
	  /// Starts at 5, so an untouched prop finishes its first countdown after 5 seconds and only
	  /// runs SetNormalState.
	  /// </summary>
	  public float checkTimeLeft = 5F;
	public List<Collider> triggerInList = new List<Collider>();
	public float mass = 10F;

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor.
	/// </summary>
	public void Reset()
	{
		com = transform;
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{
		// Only positive values count down; -1 set on trigger entry freezes the timer.
		if(checkTimeLeft > 0)
		{
			checkTimeLeft -= Time.deltaTime;
			if(checkTimeLeft <= 0)
			{
				// isHit is never cleared, so once hit, the next countdown expiry destroys the
				// object.
				if(isHit)
				{
					Destroy (gameObject);
				}
				else
				{
					SetNormalState();
				}
			}
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.rigidbody != null)
		{
      isHit = true;
			checkTimeLeft = checkTime;
			if(currentRigidbody == null)
			{
						SetRigidbodyState();
			}
		}
	}
	
	
	void OnTriggerExit(Collider other)
	{
		
		if(Condition(other))
		{
				if(triggerInList.Contains (other))
				{
					triggerInList.Remove (other);
					// Countdown restarts only after every overlapping collider has left.
					if(triggerInList.Count == 0)
					{
						checkTimeLeft = checkTime;
					}
				}
		}
	}
	void OnTriggerEnter(Collider other)
	{
	  if(Condition(other))
		{
				if(!triggerInList.Contains (other))
				{
					triggerInList.Add (other);

						if(checkTimeLeft > 0)
						{
							checkTimeLeft = -1;
						}
					

					// The first overlapping collider makes the prop physical; later ones just join
					// the list.
					if(triggerInList.Count == 1)
					{
						SetRigidbodyState();
					}
				}
		}
	}
	
	//碰撞到车本身不参与交互
	static bool Condition(Collider other)
	{
		// Requires a Rigidbody on the object or a parent and a solid collider, so trigger volumes
		// are ignored.
		return other.gameObject.GetComponentInParent<Rigidbody>() != null && other.isTrigger == false;
	}
	
	public void SetRigidbodyState()
	{
		if(currentRigidbody == null)
		{
			// The Rigidbody is added at rest with the configured mass, so the prop does not start
			// moving on its own.
			currentRigidbody = gameObject.AddComponent<Rigidbody>();
			currentRigidbody.mass = mass;
			currentRigidbody.velocity = Vector3.zero;
			currentRigidbody.angularVelocity = Vector3.zero;
		}
	}
	
	public void SetNormalState()
	{
		if(currentRigidbody != null)
		{
			// Once Unity destroys it, currentRigidbody compares equal to null, letting
			// SetRigidbodyState add a new one later.
			Destroy(currentRigidbody);
		}
	}
	
}
