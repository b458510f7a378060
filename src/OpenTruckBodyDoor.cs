/*
 * Opens or closes a truck or plane door through UI tweens when the step starts, and plays a door
 * sound first. Truck doors complete the step 0.1 s later. Plane doors also post OpenPlaneDoor or
 * ClosePlaneDoor and switch the LanvozaCamera to the nearest plane's door target. The step then
 * completes about five seconds after that switch: 3 s, then 2 s. The three flags are saved with
 * the node's extra data.
 */
using UnityEngine;
using milaTor.Widget;
public class OpenTruckBodyDoor : MissionNode
{
	[Header("----------------------------------------------------------------------------------",order =0)]
	public bool isTruck=true;
	public bool isPlane=false;
	public bool isOpen=true;

	private SmoothFollow scamera;
	private Transform oldTarget;
	private Transform nowTarget;
	private string oldCameraName=string.Empty;
	public string cameraName="Cam2";
	public override void MissionInit ()
	{
		base.MissionInit ();
	}

	public override void GetExData ()
	{
		base.GetExData ();
		this.RegisterValue<bool>(this.isTruck,"isTruck");
		this.RegisterValue<bool>(this.isPlane,"isPlane");
		this.RegisterValue<bool>(this.isOpen,"isOpen");
	}

	public override void MissionStart ()
	{
		base.MissionStart ();
		this.DoFunction();
	}

	public void ChangeCamera()
	{
		this.scamera = GameObject.FindGameObjectWithTag("LanvozaCamera").GetComponent<SmoothFollow>();
		this.oldTarget = this.scamera.target;
		this.oldCameraName = this.scamera.nowFollowData.name;
		this.nowTarget =UserVehicles.GetSington().GetNearestPlane(this.transform).GetComponent<PlaneMachineCtrl>().cameraTarget_Door;
		// cameraName is overwritten with the door target's camera data name before
		// ChangeCameraByName, so on this path the inspector value is replaced.
		this.cameraName =  this.nowTarget.GetComponent<OverrideLanvozaCamera>().cameraData.name;
		this.scamera.OverrideCamera(this.nowTarget.GetComponent<OverrideLanvozaCamera>().cameraData);
		this.scamera.target = this.nowTarget;
		this.scamera.ChangeCameraByName(this.cameraName);
		// ResetCameraChange only schedules completion 2 s later, which gives the total of about
		// five seconds after the switch.
		Invoke("ResetCameraChange",3.0f);
	}

	public void ResetCameraChange()
	{
		Invoke("MissionComplete",2.0f);
	}

	public void DoFunction()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound("AirCraftOpenDoor");
		if(isOpen)
		{
			// If both isTruck and isPlane are set, both branches run, and MissionComplete is
			// scheduled from each of them.
			if(isTruck)
			{
				UITween.ShowTween("TruckDoor1");
				Invoke("MissionComplete",0.1f);
			}
			if(isPlane)
			{
				UITween.ShowTween("PlaneDoor");
				NotificationCenter.DefaultCenter.PostNotification(this,"OpenPlaneDoor");
				Invoke("ChangeCamera",0.1f);
			}
		}else
		{
			if(isTruck)
			{
				UITween.HideTween("TruckDoor1");
				Invoke("MissionComplete",0.1f);
			}
			if(isPlane)
			{
				UITween.HideTween("PlaneDoor");
				NotificationCenter.DefaultCenter.PostNotification(this,"ClosePlaneDoor");
				Invoke("ChangeCamera",0.1f);
			}
		}
	}
	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}
		

}
