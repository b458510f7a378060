/*
 * Tracks the scene's drivable vehicles and which one the user is driving, reached through a lazily
 * created static instance. SearchVehicle fills the vehicle list from the scene, and ChangeVehicle
 * moves control from the current vehicle to a target, copying its camera names and finding its
 * QuanLookAt. The by-name and by-distance lookups pick a target from the same list. Other parts of
 * the game keep the crane, body, plane and cargo-box lists filled, and this class answers "which
 * one is nearest" queries over them.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using milaTor.Widget;
using milaTor;
using GameDataEditor;
using ExtensityMethodLibrary;


public class UserVehicles : MonoBehaviour {

    #region CompanentControl
    [SerializeField]
    [ReadOnly]
    VehicleMachineCtrl _vehicleMachineCtrl;
    [SerializeField]
    [ReadOnly]

    QuanLookAt _vehicleQuanLookAt;
    #endregion

    [ReadOnly]
    [SerializeField]
    RCCCarControllerV2 usingCar;

    [SerializeField]
    public GameObject nowUserCar;
    public CargoBox nowCargoBox;

    /// <summary>
    /// Re-fetches the component whenever nowUserCar points at a different object than the cached
    /// one, and drops the cache when no vehicle is selected.
    /// </summary>
    public VehicleMachineCtrl vehicleMachineCtrl {
        get {
            if (nowUserCar != null) {
                if (_vehicleMachineCtrl == null || _vehicleMachineCtrl.gameObject != nowUserCar) {
                    _vehicleMachineCtrl = nowUserCar.GetComponent<VehicleMachineCtrl>();
                }
            }
            else {
                _vehicleMachineCtrl = null;
            }
            return _vehicleMachineCtrl;
        }
    }
    public QuanLookAt vehicleQuanLookAt { get => _vehicleQuanLookAt; private set => _vehicleQuanLookAt = value; }

    [SerializeField]
    public List<VehicleMachineCtrl> vehicles = new List<VehicleMachineCtrl>();
    [SerializeField]
    public List<string> cameraList = new List<string>();
    [SerializeField]
    public List<VehicleMachineCtrl> userCrane = new List<VehicleMachineCtrl>();
    [SerializeField]
    public List<ContainInfo> userPlateBody = new List<ContainInfo>();

    [SerializeField]
    public List<ContainInfo> userTruckBody = new List<ContainInfo>();

    [SerializeField]
    public List<ContainInfo> userPlane = new List<ContainInfo>();

    [SerializeField]
    public List<CargoBox> cargoBoxs = new List<CargoBox>();

    /// <summary>
    /// True only while a vehicle is selected and its RCCCarControllerV2 reports canControl; the
    /// controller is re-cached the same way as vehicleMachineCtrl.
    /// </summary>
    public bool inControling {
        get {
            if (nowUserCar != null) {
                if (usingCar == null || usingCar.gameObject != nowUserCar) {
                    usingCar = nowUserCar.GetComponent<RCCCarControllerV2>();
                }
                return usingCar.canControl;
            }
            usingCar = null;
            return false;
        }
    }

    /// <summary>
    /// Replaces the list with every VehicleMachineCtrl found in the scene and marks the first as
    /// current by assigning nowUserCar directly, so ChangeVehicle's control and camera steps do not
    /// run here.
    /// </summary>
    public void SearchVehicle() {

        vehicles.Clear();
        var list = FindObjectsOfType<VehicleMachineCtrl>();
        vehicles.AddRange(list);

        if (vehicles.Count > 0)
            nowUserCar = vehicles[0].gameObject;
    }


    /// <summary>
    /// Destroys every tracked vehicle object and empties the vehicle and crane lists; the body,
    /// plane and cargo-box lists are left as they are.
    /// </summary>
    public void ClearVehicles() {

        nowUserCar = null;
        for (int i = 0; i < vehicles.Count; i++) {
            if (vehicles[i] != null) {
                Destroy(vehicles[i].gameObject);
            }

        }
        vehicles.Clear();
        userCrane.Clear();
        vehicleQuanLookAt = null;
    }


    /// <summary>
    /// Assigned only inside GetSington, so a UserVehicles placed in the scene some other way is not
    /// returned by unSafeSington.
    /// </summary>
    static UserVehicles sington;
    public static UserVehicles GetSington() {
        if (sington == null) {
            var go = new GameObject();
            go.name = "UserVehicles";
            sington = go.AddComponent<UserVehicles>();
        }
        return sington;
    }

    /// <summary>
    /// Returns the static field without creating anything, so it yields null until GetSington has
    /// run once.
    /// </summary>
    public static UserVehicles unSafeSington() {
        return sington;
    }

    public ContainInfo GetNearestPlateBody(Transform from) {
        return GetNearestItem<ContainInfo>(from, ref userPlateBody);
    }

    public ContainInfo GetNearestDoubleTruckBody(Transform from) {
        return GetNearestItem<ContainInfo>(from, ref userTruckBody);
    }

    public ContainInfo GetNearestPlane(Transform from) {
        return GetNearestItem<ContainInfo>(from, ref userPlane);
    }

    /// <summary>
    /// The list is first passed by reference to ExtensityMethod.ClearNullItem, and the count checks
    /// then run on what is left. The loop keeps an item unless a later one is strictly closer, so
    /// on a tie the earlier item wins. With distances 5, 3, 3 the result is the item at index 1.
    /// </summary>
    public static T GetNearestItem<T>(Transform from, ref List<T> list) where T : Component {

        ExtensityMethod.ClearNullItem<T>(ref list);
        if (list.Count == 0) {
            return null;
        }
        else if (list.Count == 1) {
            return list[0];
        }

        T nearestItem = list[0];

        for (int i = 1; i < list.Count; i++) {
            float distance1 = (nearestItem.transform.position - from.position).magnitude;
            float distance2 = (list[i].transform.position - from.position).magnitude;
            if (distance1 > distance2) {
                nearestItem = list[i];
            }
        }
        return nearestItem;
    }


    /// <summary>
    /// The previous vehicle loses control before the target gets it. A null target just releases
    /// the current vehicle and clears the selection.
    /// </summary>
    public void ChangeVehicle(GameObject target, Action callBack = null) {
        if (nowUserCar != null) {

            nowUserCar.transform.GetComponent<VehicleMachineCtrl>().ChangeToCanControl(false);
        }

        if (target != null) {
            VehicleMachineCtrl controller = target.transform.GetComponent<VehicleMachineCtrl>();
            // Unfreezes the target's physics (no parent, no position fix) before enabling control,
            // which also applies its camera overrides.
            controller.SetFreesed(null, false, false);
            controller.ChangeToCanControl(true);
            cameraList.Clear();
            cameraList.AddRange(controller.cameraList);

            // nowUserCar still holds the previous vehicle here, so this runs only when nothing was
            // being driven before the switch.
            if (nowUserCar == null) {
                controller.followCamera.UpdateCamera(true);
                controller.followCamera.UpdateCamera(true);
                controller.followCamera.UpdateCamera(true);
            }
        }
        // Assigned after the steps above, so they still see the previous vehicle; the QuanLookAt
        // is then searched among the new vehicle's children.
        nowUserCar = target;
        vehicleQuanLookAt = nowUserCar != null ? nowUserCar.GetComponentInChildren<QuanLookAt>() : null;

        if (callBack != null) {
            callBack();
        }
    }

    /// <summary>
    /// Matches by substring, so "Truck" also selects "Truck01". Only the first match in list order
    /// is used, and nothing happens when no name matches.
    /// </summary>
    public void ChangeVehicleByName(string name, Action callBack = null) {
        for (int i = 0; i < vehicles.Count; i++) {

            if (vehicles[i].name.Contains(name)) {
                ChangeVehicle(vehicles[i].gameObject, callBack);
                break;
            }
        }
    }

    public GameObject GetVehicleByName(string name) {
        for (int i = 0; i < vehicles.Count; i++) {

            if (vehicles[i].name.Contains(name)) {
                return vehicles[i].gameObject;
            }
        }
        return null;
    }

    public void ChangeVehicleByDiatance(Transform from, Action callBack=null) {
        ChangeVehicle(GetClosedVehicleByDiatance(from).gameObject, callBack);
    }
    public VehicleMachineCtrl GetClosedVehicleByDiatance(Transform from) {
        if (vehicles.Count == 0)
            return null;
        // Closest by position to the given transform, delegated to GetClosestVehicle.
        int target = GetClosestVehicle(vehicles, from);
        return vehicles[target];
    }

    /// <summary>
    /// Compares squared distances, which keep the same order as real distances without a square
    /// root. Null entries are skipped, and a strict less-than keeps the earliest index on ties. For
    /// distances 2, 1, 1 the squares are 4, 1, 1 and index 1 is returned. A one-element list
    /// returns 0 without looking at the entry.
    /// </summary>
    public int GetClosestVehicle<T>(T targetList, Transform _from) where T : List<VehicleMachineCtrl> {
        if (targetList.Count == 0) {
            return -1;
        }
        else if (targetList.Count == 1) {
            return 0;
        }
        int target = -1;
        float dist = float.PositiveInfinity;
        for (int i = 0; i < targetList.Count; i++) {
            if (targetList[i] != null) {
                float curDist = (targetList[i].transform.position - _from.transform.position).sqrMagnitude;
                if (curDist < dist) {
                    target = i;
                    dist = curDist;
                }
            }
        }
        return target;
    }

    /// <summary>
    /// Same tie rule as GetNearestItem (an earlier vehicle wins unless a later one is strictly
    /// closer). The list is not cleaned of null entries first.
    /// </summary>
    public VehicleMachineCtrl GetNearestVehicle(Transform from, Action callBack) {
        if (vehicles.Count == 0) {
            return null;
        }
        else if (vehicles.Count == 1) {
            return vehicles[0];
        }

        VehicleMachineCtrl CurrentController = vehicles[0];
        for (int i = 1; i < vehicles.Count; i++) {

            float distance1 = (CurrentController.transform.position - from.position).magnitude;
            float distance2 = (vehicles[i].transform.position - from.position).magnitude;
            if (distance1 > distance2) {
                CurrentController = vehicles[i];
            }
        }
        return CurrentController;
    }

    /// <summary>
    /// Same nearest search as GetNearestVehicle, run over the crane list.
    /// </summary>
    public VehicleMachineCtrl GetNearestUserCrane(Transform from, Action callBack = null) {

        if (userCrane.Count == 0) {
            return null;
        }
        else if (userCrane.Count == 1) {
            return userCrane[0];
        }

        VehicleMachineCtrl CurrentController = userCrane[0];
        for (int i = 1; i < userCrane.Count; i++) {

            float distance1 = (CurrentController.transform.position - from.position).magnitude;
            float distance2 = (userCrane[i].transform.position - from.position).magnitude;
            if (distance1 > distance2) {
                CurrentController = userCrane[i];
            }
        }
        return CurrentController;
    }

    public CargoBox getNearestCargoBox(Transform from)
    {
        if (cargoBoxs.Count == 0)
        {
            return null;
        }
        int target = GetClosestTarget(cargoBoxs, from);
        return cargoBoxs[target];

    }

    /// <summary>
    /// Same squared-distance search as GetClosestVehicle, applied to cargo boxes.
    /// </summary>
    public int GetClosestTarget<T>(T targetList, Transform _from) where T : List<CargoBox> {
        if (targetList.Count == 0) {
            return -1;
        }
        else if (targetList.Count == 1) {
            return 0;
        }
        int target = -1;
        float dist = float.PositiveInfinity;
        for (int i = 0; i < targetList.Count; i++) {
            if (targetList[i] != null) {
                float curDist = (targetList[i].transform.position - _from.transform.position).sqrMagnitude;
                if (curDist < dist) {
                    target = i;
                    dist = curDist;
                }
            }
        }
        return target;
    }
}
