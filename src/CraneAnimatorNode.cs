/*
 * A mission step that starts the crane item with a matching itemId. It completes either 0.5 s
 * later, or when the item's whole action sequence finishes, depending on requireFinishAction.
 */
using UnityEngine;

public class CraneAnimatorNode : MissionNode
{
    public int itemId;
    public bool requireFinishAction;
    public CraneAnimatorItem targetItem;

    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<int>(itemId, "itemId");
        RegisterValue<bool>(requireFinishAction,"requireFinishAction");
    }

    public override void MissionStart()
    {
        base.MissionStart();
        // An enabled CraneAnimatorItem with this itemId must exist, because GetTarget returns null
        // when none matches.
        targetItem = CraneAnimatorItem.GetTarget(itemId);
        targetItem.StartAction(FinishCraneAnimator);
        if (!requireFinishAction)
        {
            Invoke("MissionComplete", 0.5f);
        }
    }

    /// <summary>
    /// Copies both position and rotation from the given transform.
    /// </summary>
    public void SetInitPosition(Transform initPathPosition)
    {
        transform.position = initPathPosition.position;
        transform.rotation = initPathPosition.rotation;
    }

    public void FinishCraneAnimator()
    {
        // When completion comes from the timer instead, this callback does nothing.
        if (requireFinishAction)
        {
            MissionComplete();
        }
    }
}
