/*
 * Hides its marker at init. On start, it asks UserVehicles to switch vehicles based on distance to
 * this node's transform, passing MissionComplete as the callback so UserVehicles decides when the
 * step ends.
 */
using UnityEngine;

public class ChangeUserVehicleByDiatanceNode : MissionNode
{
	[Header("----------------将任务点放在需要切换的车辆附近------------------------------------------------------------------",order =0)]
	public GameObject view;
	public override void MissionInit ()
	{
		base.MissionInit ();
		view.SetActive(false);
	}

	public override void MissionStart ()
	{
		base.MissionStart ();
		UserVehicles.GetSington().ChangeVehicleByDiatance(this.transform,this.MissionComplete);
	}

	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}
}
