/*
 * Completes on its first start. On completion it posts message through NotificationCenter with
 * itself as sender, after the base completion runs. The context menu entry lets the same
 * completion be fired by hand from the inspector.
 */
using UnityEngine;

public class PostNotificationNode : MissionNode {
    public string message = string.Empty;
    bool doOnce = true;

    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void MissionStart()
    {
        base.MissionStart();
        if (doOnce)
        {
            doOnce = false;
            MissionComplete();
        }
    }

    [ContextMenu("MissionComplete")]
    public override void MissionComplete()
    {
        base.MissionComplete();
        NotificationCenter.DefaultCenter.PostNotification(this, message);
    }
}
