/*
 * A collectable waypoint step. It hides its view at init, shows it and adds itself to the main or
 * "other" target list on start, and completes when an object named ParkCube enters its trigger
 * while it is active. Completing hides the view, removes the target, posts guidePointRewardMessage
 * and plays eatSoundEffect. Awake waits 0.1 s before recoloring "other" points red.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class GuidePointNode : MissionNode
{
    public GameObject view;
    public string eatSoundEffect;
    public bool isOther;
    public string guidePointRewardMessage = "GuidePointReward";
    // Use this for initialization
    void Awake()
    {
        Invoke("FreashColor", 0.1f);
    }

    void FreashColor(){
        if (isOther)
        {
            
            view.GetComponent<MiniMapPoint>().uiColor = Color.red;
            // Reading Renderer.material makes a copy of the material for this renderer, so the red
            // tint affects only this point.
            view.GetComponent<Renderer>().material.SetColor("_Color", Color.red);
        }
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<bool>(isOther, "isOther");
    }

    public override void MissionInit()
    {
        base.MissionInit();
        view.SetActive(false);
    }

    public override void MissionStart()
    {
        base.MissionStart();
        view.SetActive(true);
        if(isOther)
            CarParkGameRule.single.ingameMission.othertarget.Add(transform);
        else
            CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
    }

    public override void MissionComplete()
    {
        view.SetActive(false);
        base.MissionComplete();
        if (isOther)
            CarParkGameRule.single.ingameMission.othertarget.Remove(transform);
        else
            CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
        // An empty message skips the notification, and an empty sound name skips the sound.
        if (!string.IsNullOrEmpty(guidePointRewardMessage)){
            
            NotificationCenter.DefaultCenter.PostNotification(this, guidePointRewardMessage);
        }
        if (!string.IsNullOrEmpty(eatSoundEffect))
        {
            MasterAudio.PlaySound(eatSoundEffect);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // The isActive check stops a point from being collected before it starts or after it
        // completes.
        if (isActive && other.gameObject.name == "ParkCube")
        {
            MissionComplete();
        }
    }
}
