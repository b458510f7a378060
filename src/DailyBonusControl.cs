/*
 * Keeps today's state of two coin bonuses in PlayerPrefs, keyed by the local date. Every flag read
 * first runs CheckNewDay, which on a changed date stores the new date and clears both flags, so
 * the static checks work without an instance. A free claim sets its flag, pays dailyCoin and
 * reports a growing sign-in count. The ad path hands this component to SDKManager, and
 * OnRewardAdCompleted then sets the ad flag and pays videoCash.
 */
using UnityEngine;

/// <summary>
/// Daily bonus panel: a free coin bonus once a day, and one more for watching an ad. Both reset on a
/// new day.
/// </summary>
public class DailyBonusControl : SDKComponent
{
    const string DatePrefsKey = "DailyBonusDate";
    const string DailyRewardPrefsKey = "HasGotDailyReward";
    const string AdsRewardPrefsKey = "HasGotADsReward";
    const string SignNumberPrefsKey = "DailySignNumber";

    public GainCoin gainCoin;
    public int dailyCoin = 500;
    public int videoCash = 1000;

    void Awake()
    {
        if (gainCoin == null)
        {
            gainCoin = GetComponentInChildren<GainCoin>(true);
        }
        // The top bar's red dot reads the prefs directly, so a new day resets them here too.
        CheckNewDay();
    }

    static void CheckNewDay()
    {
        string today = System.DateTime.Now.ToString("yyyyMMdd");
        // A missing stored date also differs from today, so the first run counts as a new day.
        if (PlayerPrefs.GetString(DatePrefsKey, string.Empty) != today)
        {
            PlayerPrefs.SetString(DatePrefsKey, today);
            PlayerPrefs.SetInt(DailyRewardPrefsKey, 0);
            PlayerPrefs.SetInt(AdsRewardPrefsKey, 0);
        }
    }

    public static bool HasGotDailyReward()
    {
        CheckNewDay();
        return PlayerPrefs.GetInt(DailyRewardPrefsKey, 0) == 1;
    }

    public static bool HasGotAdsReward()
    {
        CheckNewDay();
        return PlayerPrefs.GetInt(AdsRewardPrefsKey, 0) == 1;
    }

    public void OnClickGetRewards_Delay(float delay)
    {
        // The claim runs after delay seconds, and the once-a-day check happens then, not at the
        // click.
        Invoke("OnClickGetRewards", delay);
    }

    public void OnClickGetRewards()
    {
        if (!HasGotDailyReward())
        {
            PlayerPrefs.SetInt(DailyRewardPrefsKey, 1);
            gainCoin.DailyGainCoin(dailyCoin);
            // The count is never cleared, so it totals every claimed day; a stored 4 becomes 5.
            int signNumber = PlayerPrefs.GetInt(SignNumberPrefsKey, 0) + 1;
            PlayerPrefs.SetInt(SignNumberPrefsKey, signNumber);
            AchievementManager.GetSington().StoreValue_DailySignNumber(signNumber);
        }
    }

    public void OnClickWatchAd()
    {
        if (HasGotAdsReward())
        {
            return;
        }
        if (SDKManager.Instance().IsRewardAdReady())
        {
            SDKManager.Instance().WatchRewardAd(this);
        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, "No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.");
        }
    }

    public override void OnRewardAdCompleted()
    {
        PlayerPrefs.SetInt(AdsRewardPrefsKey, 1);
        gainCoin.DailyVideoCash(videoCash);
    }
}
