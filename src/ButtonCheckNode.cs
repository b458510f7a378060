/*
 * Completes a mission step once the current user vehicle's CraneControl reports its open state.
 * MissionStart caches that component, and Update polls it while the node is active. The doOnce
 * flag makes the step finish only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonCheckNode : MissionNode
{
	private CraneControl craneControl;
	public Button _Button;
	public string buttonName="ChangeControlButton";
	public bool doOnce=true;
	public override void MissionInit ()
	{
		base.MissionInit ();

	}

	public override void GetExData ()
	{
		base.GetExData ();

	}

	public override void MissionStart ()
	{
		base.MissionStart ();
		craneControl =  UserVehicles.GetSington().nowUserCar.GetComponent<CraneControl>();
	}

	public void Update()
	{
		if(isActive&&craneControl.inOpenState&&doOnce)
		{
			this.doOnce = false;
			this.DoOver();
		}
	}

	public void DoOver( )
	{
		this.MissionComplete();
	}
		

	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}
}
