/*
 * Mission node where the player parks in a ParkArea and holds there. MissionInit hides the area,
 * picks a load-bar prefab from Resources according to the service flags, and passes keepTime to
 * the area as its completion time. MissionStart shows the area and registers this node as a main
 * target, or as an other target when isOther is set. MissionComplete removes it from that same
 * list and hides the area. Update completes the mission as soon as the area reports success.
 */
using System.Collections.Generic;
using UnityEngine;
public class ParkCarNode : MissionNode
{

    public string parkInfoBar;

    public ParkArea parckAre;

    public float keepTime = 1f;

    public bool eat;
    public bool package;
    public bool gas;
    public bool rest;
    public bool police;
    public bool hosiptal;

    public bool isOther = false;

    private void Awake()
    {
        Invoke("FreashColor", 0.1f);
    }

    /// <summary>
    /// Marks other-target areas red on the minimap, 0.1 seconds after Awake.
    /// </summary>
    void FreashColor(){
        if(isOther){
            parckAre.GetComponent<MiniMapPoint>().uiColor = Color.red;
        }
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<string>(parkInfoBar, "parkInfoBar");

        RegisterValue<bool>(eat, "eat");
        RegisterValue<bool>(package, "package");
        RegisterValue<bool>(gas, "gas");
        RegisterValue<bool>(rest, "rest");
        RegisterValue<bool>(police, "police");
        RegisterValue<bool>(hosiptal, "hosiptal");
        RegisterValue<float>(keepTime, "keepTime");
        RegisterValue<bool>(isOther, "isOther");
    }

    public override void MissionInit()
    {
        base.MissionInit();
        parckAre.gameObject.SetActive(false);
        // The flags are checked in order and each later one overwrites parkinfo, so the last one
        // set wins. For example, eat and gas both true loads GasInfo. With no flag set, parkinfo
        // keeps its existing value.
        if (eat)
        {
            parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/EatInfo");
        }
        if (package)
        {
            parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/PackageInfo");
        }
        if (gas)
        {
            parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/GasInfo");
        }
        if (rest)
        {
            parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/RestInfo");
        }
        if (police)
        {
            parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/PoliceInfo");
        }
        if (hosiptal)
        {
            parckAre.parkinfo = (GameObject)Resources.Load("LoadBar/HospitalInfo");
        }

        parckAre.completeTime = keepTime;
    }

    public override void MissionStart()
    {
        base.MissionStart();
        parckAre.gameObject.SetActive(true);

        if(isOther){
            CarParkGameRule.single.ingameMission.othertarget.Add(transform);
        }else{
            CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
        }
    }

    void Update()
    {
        if (isActive)
        {
            if (parckAre.succeed)
            {
                MissionComplete();
            }
        }
    }

    public override void MissionComplete()
    {
        if (isOther)
        {
            CarParkGameRule.single.ingameMission.othertarget.Remove(transform);
        }
        else
        {
            CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
        }
        parckAre.gameObject.SetActive(false);
        base.MissionComplete();
    }
}
