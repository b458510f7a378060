/*
 * Mission node for parking a vehicle in a ParkArea that may sit on the ground, on a truck body or
 * on a plane. MissionInit hides the area, copies keepTime and forceParkOK into it and passes the
 * placement flags to parkOKEvent. For truck or plane placement, it schedules SetParent 0.1 seconds
 * later to attach the area to the nearest such vehicle. MissionStart records the player's current
 * car. Once the area succeeds, Update schedules MissionComplete a single time, which unregisters
 * the target and calls SetForkliftBoxFreesed(false) on any ForkliftBoxArea found on that car or
 * its connected body.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParkVehicleNode : MissionNode {

    public ParkArea parckAre;

    /// <summary>
    /// Index into the truck body's cellPosition array, choosing which cell the area is attached to
    /// when isOnTruck is set.
    /// </summary>
    [Range(0,5)]
    public int position;

    public ParkOKEvent parkOKEvent;

    public float keepTime = 1f;

    [Header("", order = 1)]
    [Header("----------------------------------------------------------------------------------", order = 0)]
    public bool forceParkOK;

    public bool isOnGround = true;
    public bool isOnTruck;
    public bool isOnPlane;

    public bool isFromPlane;
    public bool isFromTruck;
        
    bool doOnce = true;

    GameObject ParkedCar;

    public override void GetExData(){
        base.GetExData();
        RegisterValue<float>(keepTime, "keepTime");
        RegisterValue<int>(position, "position");
        RegisterValue<bool>(isOnTruck, "isOnTruck");
        RegisterValue<bool>(isOnGround, "isOnGround");
        RegisterValue<bool>(isOnPlane, "isOnPlane");
        RegisterValue<bool>(isFromPlane, "isFromPlane");
        RegisterValue<bool>(isFromTruck, "isFromTruck");
        RegisterValue<bool>(forceParkOK, "forceParkOK");
    }

	public override void MissionInit () {
		base.MissionInit ();
        parckAre.gameObject.SetActive(false);
        parckAre.completeTime = keepTime;

        parckAre.forceParkOK = forceParkOK;
        parkOKEvent.isOnTruck = isOnTruck;
        parkOKEvent.isOnPlane = isOnPlane;
        parkOKEvent.isOnGround = isOnGround;

        if(isOnTruck){
            Invoke("SetParent", 0.1f);
        }

        if (isOnGround)
        {

        }

        if (isOnPlane)
        {
            Invoke("SetParent", 0.1f);
        }
    }

    public void SetParent(){
        if(isOnTruck)
        parckAre.transform.parent = UserVehicles.GetSington().GetNearestDoubleTruckBody(parckAre.transform).cellPosition[position].transform;
        if(isOnPlane)
        parckAre.transform.parent = UserVehicles.GetSington().GetNearestPlane(parckAre.transform).transform;
    }
    public override void MissionStart () {
		base.MissionStart ();

        CarParkGameRule.single.ingameMission.mainTarget.Add(this.transform);
        parckAre.gameObject.SetActive(true);
        // Captured at start, so MissionComplete inspects this car rather than whatever car is
        // current at completion.
        ParkedCar = UserVehicles.GetSington().nowUserCar;
    }

    void Update(){
        // doOnce keeps the delayed completion from being scheduled again on later frames while the
        // area still reports success.
        if(isActive && doOnce && parckAre.succeed){
            doOnce = false;
            Invoke("MissionComplete", 0.1f);
        }
    }

    public override void MissionComplete () {
        parckAre.gameObject.SetActive(false);
        CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
        // The bus's connected body is checked first, then the car's own children.
        if(ParkedCar.GetComponent<PartyBus>() != null){
            if(ParkedCar.GetComponent<PartyBus>().nowConnetBody != null){
                if(ParkedCar.GetComponent<PartyBus>().nowConnetBody.GetComponentInChildren<ForkliftBoxArea>() != null){
                    ParkedCar.GetComponent<PartyBus>().nowConnetBody.GetComponentInChildren<ForkliftBoxArea>().SetForkliftBoxFreesed(false);
                }
            }
        }
        if(ParkedCar.GetComponentInChildren<ForkliftBoxArea>() != null){
            ParkedCar.GetComponentInChildren<ForkliftBoxArea>().SetForkliftBoxFreesed(false);
        }
		base.MissionComplete ();
	}
}
