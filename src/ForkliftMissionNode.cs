/*
 * Runs a forklift loading step on a ForkliftBoxArea. The area is hidden at init, moved onto the
 * nearest plate body or plane after half a second, and shown with its target text when the step
 * starts. Starting also adds the node to the in-game main targets, makes sure a vehicle is driven,
 * and may open the forklift camera with the video panel. Update waits until the area reports
 * needBoxNumber boxes ready, then completes one second later. Completion undoes the camera, UI and
 * target changes and frees the boxes.
 */
using UnityEngine;
using milaTor.Widget;
public class ForkliftMissionNode : MissionNode
{
	public ForkliftBoxArea forkliftBoxArea;
	public GameObject view;

	[Header("----------------------------------------------------------------------------------",order =0)]
	public int needBoxNumber=2;
	public bool isOnPlateBody=true;
	public bool isOnPlane;
	public bool isOnGround;
	public bool doOnce =true;

	public override void GetExData ()
	{
		base.GetExData ();
		this.RegisterValue<int>(this.needBoxNumber,"needBoxNumber");
		this.RegisterValue<bool>(this.isOnPlateBody,"isOnPlateBody");
		this.RegisterValue<bool>(this.isOnPlane,"isOnPlane");
		this.RegisterValue<bool>(this.isOnGround,"isOnGround");
	}

	public override void MissionInit ()
	{
		base.MissionInit ();
		Invoke("SetParent",0.5f);
		ToggleView(false);
		// Auto-fixing is allowed only when the area has at least as many positions as boxes
		// needed; for example, 2 needed with 3 positions turns it on.
		if(needBoxNumber <= this.forkliftBoxArea.positions.Length)
		{
			forkliftBoxArea.canAutoFixItem = true;
		}else
		{
			forkliftBoxArea.canAutoFixItem = false;
		}
	}
	public void SetParent()
	{
		if(isOnPlateBody)
		{
			ContainInfo tempPlate = UserVehicles.GetSington().GetNearestPlateBody(forkliftBoxArea.transform);
			this.transform.position = tempPlate.transform.position;
			forkliftBoxArea.transform.parent = tempPlate.transform;
			// Keeps only the local height so the area sits centred on the plate body.
			forkliftBoxArea.transform.localPosition = Vector3.up* forkliftBoxArea.transform.localPosition.y;
			// Rounds the local yaw to the nearest 90 degrees; for example, 134 gives
			// RoundToInt(1.49) = 1, so the yaw becomes 90.
			forkliftBoxArea.transform.localEulerAngles = Vector3.up* (Mathf.RoundToInt(forkliftBoxArea.transform.localEulerAngles.y/90)*90);
			// The node itself is turned to face 90 degrees beyond the area's world yaw.
			transform.eulerAngles = Vector3.up*(forkliftBoxArea.transform.eulerAngles.y + 90);
		}
		if(isOnPlane)
		{
			forkliftBoxArea.transform.parent = UserVehicles.GetSington().GetNearestPlane(this.forkliftBoxArea.transform).transform;
		}
	}

	public override void MissionStart ()
	{
		base.MissionStart ();
		ToggleView(true);
		// The count suffix shown after the current number; for example, "/2" when two boxes are
		// needed.
		forkliftBoxArea.boxNumberTrail = "/" + needBoxNumber.ToString();
		forkliftBoxArea.FreshNumberText();
		CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
		if(UserVehicles.GetSington().nowUserCar == null)
		{
			UserVehicles.GetSington().ChangeVehicleByName("Forklift");
		}
		// If there is still no current car right after the change, SetVideo is retried 0.5 s
		// later.
		if(UserVehicles.GetSington().nowUserCar!=null)
		{
			this.SetVideo();
		}else
		{
			Invoke("SetVideo",0.5f);
		}

	}
	private void SetVideo()
	{
		// The check uses nowUserCar, but the camera is opened on userCrane[0]; the ground case
		// passes true to openCamera.
		if(isOnPlateBody&&UserVehicles.GetSington().nowUserCar.GetComponent<ForkliftControl>() != null)
		{
			UserVehicles.GetSington().userCrane[0].GetComponent<ForkliftControl>().openCamera();
			milaTor.Widget.UITween.ShowTween("video",true);
		}
		if(isOnGround&&UserVehicles.GetSington().nowUserCar.GetComponent<ForkliftControl>() != null)
		{
			UserVehicles.GetSington().userCrane[0].GetComponent<ForkliftControl>().openCamera(true);
			milaTor.Widget.UITween.ShowTween("video",true);
		}
	}

	public void Update()
	{
		if(isActive&&forkliftBoxArea.CheckReadyFinish(needBoxNumber)&&doOnce)
		{
			// Clearing doOnce ensures the delayed completion is scheduled only once.
			Invoke("MissionComplete",1.0f);
			doOnce =false;
		}
	}

	public override void MissionComplete ()
	{
		ToggleView(false);
		if(UserVehicles.GetSington().nowUserCar.GetComponent<ForkliftControl>() != null)
		{
			UserVehicles.GetSington().userCrane[0].GetComponent<ForkliftControl>().closeCamera();
			milaTor.Widget.UITween.HideTween("video",true);
		}
		forkliftBoxArea.SetForkliftBoxFreesed(true);
		CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
		if(isOnPlateBody&&UserVehicles.GetSington().nowUserCar.GetComponent<ForkliftControl>() != null)
		{
			// The setBoxInPositon notification is sent only for plate-body steps finished while a
			// forklift is the current car.
			NotificationCenter.DefaultCenter.PostNotification(this,"setBoxInPositon");
		}
		base.MissionComplete ();
	}

	public void ToggleView(bool flag)
	{
		var c = forkliftBoxArea.GetComponent<Collider>();
		c.enabled=flag;
		view.SetActive(flag);
	}
}
