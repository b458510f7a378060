using UnityEngine;

/// <summary>
/// Last step of a level: completing it posts "MissionComplete", which CarParkGameRule takes as the
/// level won.
/// </summary>
public class SuccessNode : MissionNode
{
    public override void MissionStart()
    {
        base.MissionStart();
        MissionComplete();
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
        NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
    }
}
