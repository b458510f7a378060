/*
 * Switches the player's vehicle when the step starts, then completes the step immediately. Getting
 * out of a plane or double-deck truck body takes a car from the nearest one, frees it and makes it
 * the current vehicle. Otherwise the vehicle-type flags select the prefab names passed to
 * ChangeVehicleByName.
 */
using UnityEngine;

public class ChangeUserVehicleNode : MissionNode
{
	[Header("----------------------------------------------------------------------------------",order =0)]
	[Header("从飞机或者双层车厢中下车时勾选",order =1)]
	public bool isFromPlane=false;
	public bool isFromTruck=false;
	[Header("isFromPlane,isFromTruck勾选时，下面的不需要勾选",order =1)]
	[Header("----------------------------------------------------------------------------------",order =0)]

	public bool isTruck=true;
	public bool isPlane=false;
	public bool isForklift=false;
	public bool isConstructionCrane=false;
	public bool isSmallCar=false;

	/// <summary>
	/// All seven flags, including the two source flags, are saved with the node's extra data.
	/// </summary>
	public override void GetExData ()
	{
		base.GetExData ();
		this.RegisterValue<bool>(this.isTruck,"isTruck");
		this.RegisterValue<bool>(this.isPlane,"isPlane");
		this.RegisterValue<bool>(this.isForklift,"isForklift");
		this.RegisterValue<bool>(this.isConstructionCrane,"isConstructionCrane");
		this.RegisterValue<bool>(this.isSmallCar,"isSmallCar");
		this.RegisterValue<bool>(this.isFromPlane,"isFromPlane");
		this.RegisterValue<bool>(this.isFromTruck,"isFromTruck");
	}

	public override void MissionInit ()
	{
		base.MissionInit ();
	}

	public override void MissionStart ()
	{
		base.MissionStart ();
		if(isFromTruck)
		{
			VehicleMachineCtrl obj = UserVehicles.GetSington().GetNearestDoubleTruckBody(this.transform).GetOneCar();
			obj.SetFreesed();
			UserVehicles.GetSington().ChangeVehicle(obj.gameObject);
		}
		if(isFromPlane)
		{
			VehicleMachineCtrl obj = UserVehicles.GetSington().GetNearestPlane(this.transform).GetOneCar();
			obj.SetFreesed();
			UserVehicles.GetSington().ChangeVehicle(obj.gameObject);

			// The plane's car may still be joined to a body through PartyBus; that body is
			// released too, using SetFreesed(null, false).
			if(obj.GetComponent<PartyBus>().nowConnetBody!=null)
			{
				obj.GetComponent<PartyBus>().nowConnetBody.GetComponent<VehicleMachineCtrl>().SetFreesed(null, false);
			}

		}
		// The vehicle-type flags are only consulted when neither source flag is set.
		if(!isFromPlane&&!isFromTruck)
		{
			ChangeCar();
		}
		MissionComplete();
	}

	/// <summary>
	/// Each set flag makes its own call in the order below, so with several flags set, the final
	/// call comes from the last set flag in this list.
	/// </summary>
	public void ChangeCar()
	{
		if(isTruck)
		{
			UserVehicles.GetSington().ChangeVehicleByName("Truck");
		}
		if(isPlane)
		{
			UserVehicles.GetSington().ChangeVehicleByName("Plane");
		}
		if(isForklift)
		{
			UserVehicles.GetSington().ChangeVehicleByName("Forklift");
		}
		if(isConstructionCrane)
		{
			UserVehicles.GetSington().ChangeVehicleByName("ConstructionCrane");
		}
		if(isSmallCar)
		{
			UserVehicles.GetSington().ChangeVehicleByName("SmallCar");
		}
	}
	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}
}
