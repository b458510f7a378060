/*
 * Trigger that parks a plane. A collider named ParkObjName enters on a root object whose name
 * contains "Plane". The plane's rigidbody then turns kinematic, its controls and throttle are cut,
 * and DOTween moves and rotates it to fixedPosition over moveTime seconds. PlaneWheelLowed is
 * posted at once, and CloseAudio ends the aircraft state after moveTime.
 */
using UnityEngine;
using DG.Tweening;
public class ParkPlane : MonoBehaviour
{
	public string ParkObjName="ParkCube";
	public Transform fixedPosition;
	public float moveTime = 5.0f;
	public PlaneMachineCtrl target =  new PlaneMachineCtrl();

	AirCraftController airCraftController;
	AirCraftState airCraftState;

	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name==this.ParkObjName &&other.transform.root.name.Contains("Plane"))
		{
			// The plane is taken from the collider's root object, so the park cube can sit
			// anywhere in the plane's hierarchy.
			target =  other.transform.root.transform.GetComponent<PlaneMachineCtrl>();
			target.GetComponent<Rigidbody>().isKinematic = true;
			airCraftController = target.GetComponent<AirCraftController>();
			airCraftController.canControl =false;
			target.transform.DOMove(fixedPosition.transform.position,moveTime);
			target.transform.DOLocalRotate(fixedPosition.transform.eulerAngles,moveTime);
			airCraftController.Throttle = 0f;
			airCraftState = target.GetComponent<AirCraftState>();

			Invoke("CloseAudio",this.moveTime);
			NotificationCenter.DefaultCenter.PostNotification(this,"PlaneWheelLowed");
		}
	}

	public void CloseAudio()
	{
		airCraftState.OnGameEnd();
	}

	private void OnDrawGizmos()
	{
	}
}
