/*
 * A mission step that shows or hides the UI tween named "Door", then completes at once. Only
 * opening plays the "Door_Open" sound.
 */
using UnityEngine;
using milaTor.Widget;
using DarkTonic.MasterAudio;

public class DoorNode : MissionNode
{
    public bool isOpen = true;
    
    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void MissionStart()
    {
        base.MissionStart();
        if (isOpen)
        {
            UITween.ShowTween("Door");
            
            MasterAudio.PlaySound("Door_Open");
        }
        else
        {
            UITween.HideTween("Door");
        }

        MissionComplete();
    }
    
    public override void MissionComplete()
    {
        base.MissionComplete();
    }
}
