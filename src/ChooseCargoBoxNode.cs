/*
 * On start, stores the CargoBox nearest this node as UserVehicles.nowCargoBox, which the cargo-box
 * step later animates. The step completes half a second later. The optional view is hidden at init
 * when assigned.
 */
using UnityEngine;

public class ChooseCargoBoxNode : MissionNode {

	public GameObject view;
	public override void MissionInit()
	{
		base.MissionInit();
		if(view!=null)
		{
			this.view.SetActive(false);
		}
	}

	public override void MissionStart()
	{
		base.MissionStart();
		UserVehicles.GetSington().nowCargoBox =  UserVehicles.GetSington().getNearestCargoBox(this.transform);
		Invoke("MissionComplete",0.5f);

	}

	public override void MissionComplete()
	{
		base.MissionComplete();

	}
}
