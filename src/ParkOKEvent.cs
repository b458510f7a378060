/*
 * Handles a vehicle that has come to rest in this parking spot, and its flags choose where the
 * vehicle is now carried. On a truck or a plane it joins the nearest such body's InBodyCar list
 * and is frozen to this spot's parent. On the ground it is released. The flags are checked
 * separately, so more than one can apply.
 */
using UnityEngine;

public class ParkOKEvent : MonoBehaviour {

	public bool isOnGround;

	public bool isOnPlane;

	public bool isOnTruck = true;

	public void Start () {
	
	}

	public void ParkOK(GameObject obj){//触发这个函数时已经停好并且是静止的
		if(isOnTruck){
		// The vehicle's root controller is found from the collider object obj, then added to the
		// nearest double-truck body.
		UserVehicles.GetSington().GetNearestDoubleTruckBody(this.transform).InBodyCar.Add(obj.GetComponentInParent<VehicleMachineCtrl>()) ;
		obj.GetComponentInParent<VehicleMachineCtrl>().SetFreesed(this.transform.parent,true,true);
		}
		if(isOnGround){//如果是放在地面上
			obj.GetComponentInParent<VehicleMachineCtrl>().SetFreesed(null,false,false);
		}
		if (isOnPlane) {//如果放在飞机上
			UserVehicles.GetSington().GetNearestPlane(this.transform).InBodyCar.Add(obj.GetComponentInParent<VehicleMachineCtrl>());
			obj.GetComponentInParent<VehicleMachineCtrl>().SetFreesed(this.transform.parent,true,false);
			// A PartyBus also freezes its connected body to the same plane parent, so the two
			// parts move together.
			if(obj.GetComponentInParent<PartyBus>()!=null&&obj.GetComponentInParent<PartyBus>().nowConnetBody!=null){
			obj.GetComponentInParent<PartyBus>().nowConnetBody.GetComponent<VehicleMachineCtrl>().SetFreesed(this.transform.parent,true,false);
			}
		}
	}
	

}
