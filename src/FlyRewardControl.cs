using UnityEngine;

/// <summary>
/// Holds the dialog that tells the player what a fly reward gave.
/// </summary>
public class FlyRewardControl : MonoBehaviour
{
    public LotteryItemClaimDialog dialogPanel_FlyReward;
}
