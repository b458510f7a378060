using UnityEngine;

/// <summary>
/// Pays the extra reward of the result panel.
/// </summary>
public class RewardResponses : MonoBehaviour
{
    /// <summary>
    /// Holds the reward of the level, the base of a multiplied extra reward.
    /// </summary>
    public ResultInfoDetail rewardInfoDetail;
    public string rewardSound = "GetReward";

    public void CoinReward(int count)
    {
        Main.EarnMoney(count, false, false, false);
        SoundSetting.PlaySound(rewardSound);
    }

    /// <summary>
    /// The extra reward is the level's reward times multi, shown added to the reward text.
    /// </summary>
    public void CoinReward_AdditionMulti(int multi)
    {
        int baseReward = rewardInfoDetail.rewardInfoValue;
        rewardInfoDetail.ChangeNumber(rewardInfoDetail.rewardInfo, baseReward, baseReward * (multi + 1), rewardInfoDetail.rewardInfoHead, rewardInfoDetail.numberAnimDuration);
        CoinReward(baseReward * multi);
    }
}
