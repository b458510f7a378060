/*
 * Counts entries of colliders whose object name equals ParkObjName and keeps the most recent one
 * as target.
 */
using UnityEngine;

public class ParkTriger : MonoBehaviour
{
	public int hitCount;
	public Transform target;
	public string ParkObjName = "ParkCube";
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == ParkObjName)
		{
			hitCount++;
			target = other.transform;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == ParkObjName)
		{
			// A single exit sets the count straight to zero, even if several matching colliders
			// had entered.
			hitCount = 0;
			target = null;
		}
	}
}
