/*
 * Locks or unlocks the first truck body listed in UserVehicles when the step starts, then
 * completes the step immediately. isFreeze is saved with the node's extra data.
 */
using UnityEngine;

public class FreezeTruckBodyNode : MissionNode
{
	[Header("---------------------------------------------------------------------------",order =0)]
	[Header("true=锁定，false=解锁",order =1)]
	public bool isFreeze=true;

	public override void MissionInit ()
	{
		base.MissionInit ();
	}

	public override void GetExData ()
	{
		base.GetExData ();
		this.RegisterValue<bool>(this.isFreeze,"isFreeze");
	}

	public override void MissionStart ()
	{
		base.MissionStart ();
		this.DoFreeze();
		this.MissionComplete();
	}

	public void DoFreeze()
	{
		// Both branches call SetFreesed with a null first argument, and isFreeze picks the second:
		// true locks and false unlocks.
		if(isFreeze)
		{
			UserVehicles.GetSington().userTruckBody[0].GetComponent<VehicleMachineCtrl>().SetFreesed(null,true);
		}else
		{
			UserVehicles.GetSington().userTruckBody[0].GetComponent<VehicleMachineCtrl>().SetFreesed(null,false);
		}
	}

	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}
}
