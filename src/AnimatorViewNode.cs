/*
 * A mission step that points the shared follow camera at a named view and a new target, then
 * completes half a second after it starts. MissionInit must run first, because it caches the
 * camera from the CarParkGameRule singleton. MissionStart calls ChangeVehicle with two nulls and
 * then switches the view. It either fades and retargets once the fade ends, or switches and
 * retargets at once. ChangeViewTarget picks this node's own transform or the registered
 * AnimatorViewTarget whose id matches viewTargetId.
 */
using UnityEngine;
using DG.Tweening;

public class AnimatorViewNode : MissionNode
{
    public string cameraViewName;
    public int viewTargetId = 0;
    public bool fadeToChange;
    public bool withoutTween;
    public bool useSelfAsTarget;
    public SmoothFollow followCamera;
    
    public override void MissionInit()
    {
        base.MissionInit();
        followCamera = CarParkGameRule.single.followCamera;
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<string>(cameraViewName, "cameraViewName");
        RegisterValue<int>(viewTargetId, "viewTargetId");
        RegisterValue<bool>(fadeToChange, "fadeToChange");
        RegisterValue<bool>(withoutTween, "withoutTween");
        RegisterValue<bool>(useSelfAsTarget, "useSelfAsTarget");
    }

    public override void MissionStart()
    {
        base.MissionStart();
        UserVehicles.GetSington().ChangeVehicle(null,null);
        if (fadeToChange)
        {
            followCamera.ChangeCameraByNameWithFade(cameraViewName, 0.5f, 0f);
            // The 0.5 s delay equals the fade length, so the target changes after the fade. The
            // third argument is true here, so the delay runs on unscaled time.
            DOVirtual.DelayedCall(0.5f, ChangeViewTarget, fadeToChange);
        }
        else
        {
            followCamera.ChangeCameraByName(cameraViewName, true);
            ChangeViewTarget();
        }
        // Completion is scheduled in both branches. Invoke counts scaled time, so a paused time
        // scale holds it back.
        Invoke("MissionComplete", 0.5f);
    }

	public void ChangeViewTarget(){
        var targetView = transform;
        if (!useSelfAsTarget)
        {
            // An enabled AnimatorViewTarget with this id must exist, because GetViewTarget logs an
            // error and returns null when none matches.
            targetView = AnimatorViewTarget.GetViewTarget(viewTargetId).viewTarget;
        }
		followCamera.ChangeTargetNow(targetView);
        if (withoutTween)
        {
            followCamera.UpdateCamera(true);
            followCamera.UpdateCamera(true);
            followCamera.UpdateCamera(true);
        }
	}
}
