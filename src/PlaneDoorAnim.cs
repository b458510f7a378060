/*
 * Cross-fades the door Animator into its open or close state over 0.1 seconds. It reacts to the
 * "OpenPlaneDoor" and "ClosePlaneDoor" notifications, and both states can also be triggered from
 * the Inspector context menu.
 */
using UnityEngine;

public class PlaneDoorAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver (this, "OpenPlaneDoor");
		NotificationCenter.DefaultCenter.AddObserver (this, "ClosePlaneDoor");
	}
	
	[ContextMenu("OpenPlaneDoor")]
	public void OpenPlaneDoor () {
		GetComponent<Animator> ().CrossFade ("DoorAnimation_Open",0.1f);
	}
	[ContextMenu("ClosePlaneDoor")]
	public void ClosePlaneDoor () {
		GetComponent<Animator> ().CrossFade ("DoorAnimation_Close",0.1f);
	}
}
