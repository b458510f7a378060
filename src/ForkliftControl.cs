using UnityEngine;
using System.Collections.Generic;
using JointItems;
using CnControls;

/// <summary>
/// Forklift mast: each lift item (lift, tilt...) is pushed by its own input axis while the forklift
/// is under control, at its inspector speed scaled by the stick. The two cameras feed the "video"
/// view used when loading onto a truck or on the ground.
/// </summary>
public class ForkliftControl : MonoBehaviour
{
    public List<JointItem> liftItems = new List<JointItem>();
    public string[] liftAxisNames = { "ForkLiftLiftMoveVertical", "ForkLiftLiftMoveVertical2" };
    public JointItem liftMoveItem;
    public Camera onTruckCamera;
    public Camera onGroundCamera;
    public float controlInputMinOffset = 0.01f;

    float[] liftItemSpeeds;
    VehicleMachineCtrl machineCtrl;

    void Start()
    {
        machineCtrl = GetComponent<VehicleMachineCtrl>();
        liftItemSpeeds = new float[liftItems.Count];
        for (int a = 0; a < liftItems.Count; a++)
        {
            liftItemSpeeds[a] = liftItems[a].actionSpeed;
        }
    }

    void Update()
    {
        bool canControl = machineCtrl != null && machineCtrl.CanControl();
        for (int a = 0; a < liftItems.Count && a < liftAxisNames.Length; a++)
        {
            float input = canControl ? CnInputManager.GetAxis(liftAxisNames[a]) : 0;
            if (Mathf.Abs(input) < controlInputMinOffset)
            {
                input = 0;
            }
            int direction = System.Math.Sign(input);
            liftItems[a].actionSpeed = Mathf.Abs(input) * liftItemSpeeds[a];
            liftItems[a].SetActionDirection(direction, float.MaxValue * direction);
        }
    }

    /// <summary>
    /// Reads the lift items' values from their placed pose and stops them there.
    /// </summary>
    public void InitLiftItemVale()
    {
        for (int a = 0; a < liftItems.Count; a++)
        {
            liftItems[a].Init();
            liftItems[a].SetTargetValue(liftItems[a].GetCurrentValue(), true);
        }
    }

    public void openCamera(bool onGround = false)
    {
        onTruckCamera.gameObject.SetActive(!onGround);
        onGroundCamera.gameObject.SetActive(onGround);
    }

    public void closeCamera()
    {
        onTruckCamera.gameObject.SetActive(false);
        onGroundCamera.gameObject.SetActive(false);
    }
}
