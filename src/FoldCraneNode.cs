/*
 * A mission step that turns off control of the user crane nearest this node, passing FoldOver as
 * the callback. It also sets the crane truck UI's control button to 0, and completes one second
 * later whether or not FoldOver has run.
 */
using UnityEngine;

public class FoldCraneNode : MissionNode
{
    VehicleMachineCtrl carMachineCtrl;

    public override void MissionInit()
    {
        base.MissionInit();

    }

    public override void MissionStart()
    {
        base.MissionStart();
        ResetCrane();
    }

    public void ResetCrane()
    {
        // The nearest crane is looked up three times with the same transform: once for each
        // component.
        carMachineCtrl = UserVehicles.GetSington().GetNearestUserCrane(transform).GetComponent<VehicleMachineCtrl>();
        UserVehicles.GetSington().GetNearestUserCrane(transform).GetComponent<CraneControl>().ChangeControl(false, FoldOver);
        CraneTruckMachineCtrl truckCrane = UserVehicles.GetSington().GetNearestUserCrane(transform).GetComponent<CraneTruckMachineCtrl>();
        truckCrane.ui.changeControlbutton.ChangeTo(0);
        Invoke("MissionComplete", 1f);
    }

    public void FoldOver()
    {
        

        // Uses the carMachineCtrl saved by ResetCrane, so ResetCrane must run before this
        // callback.
        carMachineCtrl.SetFreesed();
        carMachineCtrl.GetComponent<RCCCarControllerV2>().canControl = false;


        Debug.Log("------------------FoldOver");
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
    }
}
