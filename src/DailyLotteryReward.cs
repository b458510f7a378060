/*
 * Keeps the lottery chance count in PlayerPrefs. The first read on a new local day stores the date
 * and raises the count to at least one.
 */
using UnityEngine;

/// <summary>
/// Lottery chances: one free chance a day, plus chances won as items.
/// </summary>
public class DailyLotteryReward : MonoBehaviour
{
    const string ChancePrefsKey = "LotteryChanceCount";
    const string DatePrefsKey = "LotteryChanceDate";

    public static int LotteryChanceCount
    {
        get
        {
            string today = System.DateTime.Now.ToString("yyyyMMdd");
            if (PlayerPrefs.GetString(DatePrefsKey, string.Empty) != today)
            {
                PlayerPrefs.SetString(DatePrefsKey, today);
                PlayerPrefs.SetInt(ChancePrefsKey, Mathf.Max(1, PlayerPrefs.GetInt(ChancePrefsKey, 0)));
            }
            return PlayerPrefs.GetInt(ChancePrefsKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(ChancePrefsKey, value);
        }
    }

    public static bool IsLotteryAvailable
    {
        get { return LotteryChanceCount > 0; }
    }

    public static void AddLotteryChance(int count)
    {
        // This reads through the getter first, so on a new day a count of 0 becomes 1 before the
        // add, and AddLotteryChance(1) leaves 2.
        LotteryChanceCount += count;
    }
}
