using UnityEngine;

public class CameraOverrideTrigger : MonoBehaviour {
	public SmoothFollow scamera;
	public string cameraName="PlaneInside";
	private string oldCameraName=string.Empty;
	// Use this for initialization
	void Start () {
		// Overwrites the inspector value. Requires an object tagged LanvozaCamera that has a
		// SmoothFollow.
		scamera = GameObject.FindGameObjectWithTag ("LanvozaCamera").GetComponent<SmoothFollow> ();
	}
	void OnTriggerExit(Collider other)
	{
		if(other.tag=="Player")
		{
            // Whenever a Player collider leaves, the camera goes back to CarBack.
            scamera.ChangeCameraByName ("CarBack", true);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="TruckBody")
		{
			Debug.Log("------------OnTriggerEnter");
		}
	}
}
