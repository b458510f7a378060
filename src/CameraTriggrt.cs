/*
 * Switches the SmoothFollow camera to cameraName while a player collider is inside this trigger,
 * then restores the earlier view. OnTriggerEnter saves the current view name in oldCameraName
 * before it switches. With autoBack set, AutoBack restores the view three seconds later and exits
 * are ignored; otherwise OnTriggerExit restores it. In forklift mode, only a collider named
 * ParkCube and tagged Player, whose root name contains Forklift, counts.
 */
using UnityEngine;

public class CameraTriggrt : MonoBehaviour {

	public string cameraName = "Cam2";
	public string oldCameraName = string.Empty;
	public bool isForkLift;
	private SmoothFollow scamera;
	public bool autoBack;
	
	void Start ()
	{
		// Needs an object tagged LanvozaCamera that has a SmoothFollow component. Without it,
		// this line throws.
		scamera = GameObject.FindGameObjectWithTag("LanvozaCamera").GetComponent<SmoothFollow>();
	}

	void OnTriggerExit (Collider other)
	{
		if (!autoBack) {
			if (isForkLift)
			{
				if (other.transform.root.name.Contains("Forklift") && other.name == "ParkCube" && other.tag == "Player")
				{
					scamera.ChangeCameraByName(oldCameraName);
				}
			}
			else
			{
				if (other.tag == "Player")
				{
					scamera.ChangeCameraByName(oldCameraName);
				}
			}
		}
	}

	public void AutoBack()
	{
		if (!string.IsNullOrEmpty(oldCameraName))
		{
			// A saved view named Side is restored as CarBack instead.
			if (oldCameraName == "Side")
			{
				scamera.ChangeCameraByName("CarBack");
			}
			else
			{
				scamera.ChangeCameraByName(oldCameraName);
			}
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (isForkLift)
		{
			if (other.transform.root.name.Contains("Forklift") && other.name == "ParkCube" && other.tag == "Player")
			{
				oldCameraName = scamera.nowFollowData.name;
				scamera.ChangeCameraByName(cameraName);
				if (autoBack)
				{
					Invoke("AutoBack", 3f);
				}
			}
		}
		else
		{
			if (other.tag == "Player")
			{
				oldCameraName = scamera.nowFollowData.name;
				scamera.ChangeCameraByName(cameraName);
				if (autoBack)
				{
					Invoke("AutoBack", 3f);
				}
			}
		}
	}
}
