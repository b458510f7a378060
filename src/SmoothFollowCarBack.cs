/*
 * Switches a SmoothFollow camera to the "CarBack" view when the followed truck or small car
 * reverses, and back to the previous view when it drives forward. The OnChangeCamera event keeps
 * the target current and records the last non-back view in lastname.
 */
using UnityEngine;

public class SmoothFollowCarBack : MonoBehaviour {

	public SmoothFollow smoothFollowCamera;

	public string cameraName = "CarBack";

	public string[] useCameraList;

	public Transform target;

	public string lastname;

	public bool canUse = false;

	public CarBackCameraDeal carBackCameraDeal;

	void Awake(){
		smoothFollowCamera = this.GetComponent<SmoothFollow> ();
		smoothFollowCamera.OnChangeCamera += OnCameraChange;

		carBackCameraDeal = GetComponent<CarBackCameraDeal> ();

		Invoke ("Init", 0.1f);
		// Update does nothing until DelayCanUse sets canUse, 3 seconds after Awake.
		Invoke ("DelayCanUse", 3f);
	}

	public void DelayCanUse(){
		canUse = true;
	}

	void Init () {
		tempTarget = smoothFollowCamera.target;
		target = UseBackCamera() ? tempTarget : null;
	}

	Transform tempTarget;
	void OnCameraChange(Transform starget,SmoothFollowData nowsfdata){

			// Only non-back view names are recorded, so leaving the back view restores the view in
			// use before reversing.
			if(nowsfdata.name!=cameraName)
				lastname = nowsfdata.name;
			tempTarget = starget;
			if(UseBackCamera())
				target = starget;
			else
				target = null;


	}

	/// <summary>
	/// Only Truck or SmallCar vehicles qualify. Any other target, or none at all, gives false, and
	/// target is then set to null.
	/// </summary>
	public bool UseBackCamera(){
		if (tempTarget == null) {
			return false;
		}
		if (tempTarget.GetComponent<VehicleMachineCtrl> () == null) {
			return false;
		}
		VehicleMachineCtrl vehicleMachineCtrl = tempTarget.GetComponent<VehicleMachineCtrl> ();
		if (vehicleMachineCtrl.VType == VehicleMachineCtrl.VehicleType.Truck||vehicleMachineCtrl.VType == VehicleMachineCtrl.VehicleType.SmallCar) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Allows the back view only when the last view appears in useCameraList. The null-target
	/// branch returns false just like the fall-through does.
	/// </summary>
	bool IsCanUse(){
		for (int i = 0; i<useCameraList.Length; i++) {
			if(useCameraList[i] == lastname)
				return true;
		}

		if (target == null) {
			return false;
		}
		return false;
	}


	// Update is called once per frame
	void Update () {
		
		if (!canUse) {
			return;
		}

		if (target) {
			// Converts the followed speed into the target's local space. A z below -2 means it is
			// moving backwards along its own forward axis.
			if(target.InverseTransformDirection(smoothFollowCamera.targetSpeed).z<-2f){
				if(smoothFollowCamera.nowFollowData.name!=cameraName){
					if(IsCanUse()){
					smoothFollowCamera.ChangeCameraByName(cameraName,true);
					}
				}
			}
			if(target){
				// The back view is left only above +2, so speeds between -2 and 2 keep whichever
				// view is active.
				if(target.InverseTransformDirection(smoothFollowCamera.targetSpeed).z>2f){
					if(smoothFollowCamera.nowFollowData.name==cameraName){
						smoothFollowCamera.ChangeCameraByName(lastname,true);
					}
				}
			}
		}

		// If the back view is active but the last view is not in the allowed list, it reverts to
		// lastname.
		if (smoothFollowCamera.nowFollowData.name == cameraName && IsCanUse () == false) {
			smoothFollowCamera.ChangeCameraByName(lastname,true);
		}

	}
}
