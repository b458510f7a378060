// Stand-in for the ads, billing and analytics SDK (SDKManager): no ad is ready and no bill is paid unless a test's own call says so.
using System.Collections.Generic;
using UnityEngine;

public class SDKManager
{
    public enum InterstitialAdsType { InterstitialAd }

    const string InterstitialClosedKey = "SDK_AdmobInterstitialClosed";
    const string BannerClosedKey = "SDK_AdmobBannerClosed";
    static SDKManager instance;

    bool rewardAdReady;
    bool payNextBill;
    public readonly List<string> BilledItems = new List<string>();
    public readonly List<(string name, IDictionary<string, object> parameters)> LoggedEvents = new List<(string, IDictionary<string, object>)>();
    public int InterstitialAdsRequested { get; private set; }

    public static SDKManager Instance() => instance ?? (instance = new SDKManager());

    public bool isAdmobInterstitialOpen => PlayerPrefs.GetInt(InterstitialClosedKey, 0) == 0;

    public bool IsRewardAdReady() => rewardAdReady;

    public void WatchRewardAd(SDKComponent component)
    {
        if (rewardAdReady) component.OnRewardAdCompleted();
    }

    public void BillItem(SDKComponent component, string id)
    {
        BilledItems.Add(id);
        bool paid = payNextBill;
        payNextBill = false;
        if (paid) component.BuySucceeded();
    }

    public void ShowInterstitialAds(InterstitialAdsType type)
    {
        if (isAdmobInterstitialOpen) InterstitialAdsRequested++;
    }

    public void CloseAdMobeInterstitialAllTheTime() => PlayerPrefs.SetInt(InterstitialClosedKey, 1);

    public void CloseAdMobeBannerAllTheTime() => PlayerPrefs.SetInt(BannerClosedKey, 1);

    public void LogEvent(string name, IDictionary<string, object> parameters = null) => LoggedEvents.Add((name, parameters));

    // Test-only: the stand-in never changes these by itself.
    public void TestSetRewardAdReady(bool ready) => rewardAdReady = ready;

    public void TestPayNextBill(bool pay) => payNextBill = pay;
}
