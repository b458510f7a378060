/*
 * MissionInit moves the vehicle under the parent of this hierarchy's root and makes its Rigidbody
 * kinematic. The first MissionStart calls SetFreesed with false flags, makes the vehicle the
 * user's current one and completes at once; later starts do nothing.
 */
using UnityEngine;

public class PlaneNode : MissionNode {
    public VehicleMachineCtrl vehicleMachineCtrl;
	
	bool doOnce = true;

	// Use this for initialization
	public override void MissionInit () {
		base.MissionInit ();
		vehicleMachineCtrl.transform.parent = transform.root.parent;
		vehicleMachineCtrl.GetComponent<Rigidbody>().isKinematic = true;
	}

	public override void MissionStart () {
		if (doOnce){
			base.MissionStart ();
			vehicleMachineCtrl.SetFreesed(transform.root.parent,false,false);
			UserVehicles.GetSington().ChangeVehicle(vehicleMachineCtrl.gameObject,null);
			doOnce = false;
			MissionComplete();
		}
	}

	public override void MissionComplete () {
		base.MissionComplete ();
	}
}
