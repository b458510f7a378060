/*
 * Component that stores a camera name on a button object.
 */
using UnityEngine;
public class CarCameraButton : MonoBehaviour {


	public string cameraName;
}
