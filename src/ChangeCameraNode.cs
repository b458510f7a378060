/*
 * Switches the SmoothFollow camera found at init to the preset named by CameraName when the step
 * starts. The step then completes one second later.
 */
using UnityEngine;

public class ChangeCameraNode : MissionNode
{
	public SmoothFollow _camera;
	public string CameraName="CarBack";
	public override void MissionInit ()
	{
		base.MissionInit ();
		this._camera = FindObjectOfType<SmoothFollow>();
	}

	public override void MissionStart ()
	{
		base.MissionStart ();
		_camera.ChangeCameraByName(this.CameraName);
		Invoke("MissionComplete",1.0f);

	}

	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}
}
