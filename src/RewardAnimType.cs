using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Which reward animation plays for a kind of reward; it flies to the FinalPosition of that kind.
/// </summary>
[System.Serializable]
public class RewardAnimType
{
    public FinalPosition.PositionType positionType;
    public GetRewardAnim anim;

    public static void Init(List<RewardAnimType> types)
    {
        for (int i = 0; i < types.Count; i++)
        {
            if (types[i].anim != null)
            {
                UnlockTypePanel.ToggleOjectActive(types[i].anim, false);
            }
        }
    }

    /// <summary>
    /// Returns the animation played; with none for the kind, the callback runs at once and null is
    /// returned.
    /// </summary>
    public static GetRewardAnim PlayRewardAnim(List<RewardAnimType> types, FinalPosition.PositionType positionType, Sprite icon, string info, System.Action callback = null)
    {
        for (int i = 0; i < types.Count; i++)
        {
            if (types[i].positionType == positionType && types[i].anim != null)
            {
                GetRewardAnim anim = types[i].anim;
                anim.SetInfo(icon, info);
                FinalPosition target = FinalPosition.GetFinalPosition(positionType);
                anim.PlayAnim(target != null ? target.transform : null, callback);
                return anim;
            }
        }
        UnlockTypePanel.InvokeAction(callback);
        return null;
    }
}
