/*
 * When flagged for a truck or plane, parents obj to the nearest double truck body or plane 0.1
 * seconds after MissionInit. It completes immediately when started.
 */
using UnityEngine;

public class PrePutObj : MissionNode {

    [Header("", order = 1)]
    [Header("----------------------------------------------------------------------------------", order = 0)]
    public bool isOnTruck = true;
    public GameObject obj;
    public bool isOnPlane;

    public override void GetExData(){
        base.GetExData();
        // Only isOnTruck is registered here; isOnPlane comes from the inspector value.
        RegisterValue<bool>(isOnTruck, "isOnTruck");
    }

	public override void MissionInit () {
		base.MissionInit ();
        if(isOnTruck || isOnPlane){
            Invoke("SetParent", 0.1f);
        }
    }

    public void SetParent()
    {
        // If both flags are set, the plane assignment runs second and is the parent that remains.
        if (isOnTruck)
            obj.transform.parent = UserVehicles.GetSington().GetNearestDoubleTruckBody(obj.transform).transform;
        if (isOnPlane)
            obj.transform.parent = UserVehicles.GetSington().GetNearestPlane(obj.transform).transform;
    }

    public override void MissionStart () {
        base.MissionStart ();
        MissionComplete();
    }


    public override void MissionComplete () {
        base.MissionComplete ();
    }
}
