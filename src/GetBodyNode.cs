/*
 * A mission step that links a truck body to the player's party bus when the player parks in
 * parkAre. Awake waits 0.1 s before running Init, which colors the minimap point red for "other"
 * targets and forces the park check to pass when autoConnect is set. MissionInit hides the area
 * and sets how the park is judged. MissionStart shows the area and adds this node to the in-game
 * target lists, unless the step completes by itself. Update polls the area for success.
 * MissionComplete attaches the body nearest the area to the bus and removes the target.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using HighlightingSystem;

public class GetBodyNode : MissionNode
{
    public ParkArea parkAre;

    [Header("----------------------------------------------------------------------------------", order = 0)]
    public bool autoConnect;
    public bool isOther;
    [GameDataEditor.ReadOnly] [SerializeField] public int containid;
    [SerializeField] private ContainControlNode containNode;

    // Use this for initialization
    void Awake()
    {
        Invoke("Init", 0.1f);
    }

    void Init()
    {
        if(isOther) {
            parkAre.GetComponent<MiniMapPoint>().uiColor = Color.red;            
        }
        
        if (autoConnect)
        {
            parkAre.forceParkOK = true;
        }
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<bool>(autoConnect, "autoConnect");
        RegisterValue<bool>(isOther, "isOther");
        // The id is read from the linked container before export, so the saved value matches it.
        if(containNode!=null)containid =  containNode.containId;
        RegisterValue<int>(containid, "containid");
    }

    public override void SetExData(System.Collections.Generic.List<EasyPrefabsStringData> list)
    {
        base.SetExData(list);
        // After import, the loaded id is pushed back into the linked container.
        if (containNode != null) containNode.containId = containid;
    }

    public override void MissionInit()
    {
        base.MissionInit();
        parkAre.gameObject.SetActive(false);
        // The car need not stop, and the park completes after 0.1 s in the area.
        parkAre.needSpeedZero = false;
        parkAre.completeTime = 0.1f;
    }

    public override void MissionStart()
    {
        base.MissionStart();
        if (!isAutoComplete)
        {
            parkAre.gameObject.SetActive(true);
        }
        // Only listed as a target when the player has to drive there.
        if (!isAutoComplete && !autoConnect)
        {
            if(isOther)
                CarParkGameRule.single.ingameMission.othertarget.Add(transform);
            else
                CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
        }
    }

    void Update()
    {
        // Hides the area before completing. The isActive check keeps a succeeded area from
        // completing an inactive step.
        if (isActive && parkAre.succeed)
        {
            parkAre.gameObject.SetActive(false);
            MissionComplete();
        }
    }

    public override void MissionComplete()
    {
        if (!isAutoComplete && !autoConnect)
        {
            // The connect sound plays only when the player parked by hand.
            MasterAudio.PlaySound("BodyConnect");
        }
        UserVehicles.GetSington().nowUserCar.GetComponent<VehicleMachineCtrl>().ChangeCameraFar(true);
        PartyBus partyBus = UserVehicles.GetSington().nowUserCar.GetComponent<PartyBus>();
        // Picks the double truck body nearest the park area, not the one nearest the car.
        partyBus.nowConnetBody = UserVehicles.GetSington().GetNearestDoubleTruckBody(parkAre.transform).gameObject;
        partyBus.nowConnetBody.GetComponent<VehicleMachineCtrl>().SetFreesed(partyBus.transform, true, false);
        Close();
        base.MissionComplete();
    }

    void Close()
    {
        // Removing from a list that never held this transform has no effect, so Close is harmless
        // for steps that were never listed.
        if(isOther)
            CarParkGameRule.single.ingameMission.othertarget.Remove(transform);
        else
            CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
    }
}
