/*
 * Keeps AreaTrigger hidden until the step runs. Starting the step completes it at once, and
 * completion turns the trigger on before calling the base class.
 */
using UnityEngine;

public class CraftLandTipAreaNode : MissionNode
{
	public GameObject AreaTrigger;
	public BoxCollider AreaBoxCollider;
	public override void MissionInit ()
	{
		base.MissionInit ();
		AreaTrigger.SetActive(false);
	}

	public override void MissionStart ()
	{
		base.MissionStart ();
		MissionComplete();
	}

	public override void MissionComplete ()
	{
		AreaTrigger.SetActive(true);
		base.MissionComplete ();
	}
}
