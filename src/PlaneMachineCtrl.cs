using UnityEngine;

/// <summary>
/// Plane controller. Control goes to its AirCraftController and its control UI; taking control
/// puts the follow camera on the plane with the first camera in the list. cameraTarget_Door is
/// what the camera looks at while the cargo door opens.
/// </summary>
public class PlaneMachineCtrl : VehicleMachineCtrl
{
    public Transform cameraTarget_Door;
    public GameObject ui;

    void Start()
    {
        if (contrlUIPrefab != null)
        {
            ui = Instantiate(contrlUIPrefab);
        }
        Init();
        ChangeToCanControl(false);
    }

    public override void ChangeToCanControl(bool can)
    {
        base.ChangeToCanControl(can);
        GetComponent<AirCraftController>().canControl = can;
        if (ui != null)
        {
            ui.SetActive(can);
        }
        if (GetComponent<MiniMapPoint>() != null)
        {
            GetComponent<MiniMapPoint>().enabled = can;
        }
        if (can)
        {
            followCamera.target = transform;
            followCamera.ChangeCameraByName(cameraList[0]);
        }
    }

    public override bool CanControl()
    {
        return GetComponent<AirCraftController>().canControl;
    }
}
