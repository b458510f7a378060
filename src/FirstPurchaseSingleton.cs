using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using milaTor.Widget;

/// <summary>
/// Keeps the first-purchase gift: the first real-money purchase uses up a first-purchase unlock item
/// (see Main.SellUnlockItems), and the gift is then claimed once through the first-purchase tip.
/// </summary>
public class FirstPurchaseSingleton : MonoBehaviour
{
    const string RewardGotPrefsKey = "FirstPurchaseRewardGot";
    static FirstPurchaseSingleton _instance;
    /// <summary>
    /// Run after the first-purchase tip has given its reward.
    /// </summary>
    System.Action tipFinishCallback;
    bool waitForFirstPurchase;
    float nextCheckTime;

    public static FirstPurchaseSingleton instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject();
                obj.name = "FirstPurchaseSingleton";
                DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<FirstPurchaseSingleton>();
                NotificationCenter.DefaultCenter.AddObserver(_instance, "PurchaseRewardEvent");
            }
            return _instance;
        }
    }

    public bool HasGotReward()
    {
        return PlayerPrefs.GetInt(RewardGotPrefsKey, 0) == 1;
    }

    /// <summary>
    /// The first-purchase offer stays on show until its gift has been claimed.
    /// </summary>
    public bool CheckButtonState()
    {
        return !HasGotReward();
    }

    /// <summary>
    /// True once a first-purchase unlock item linked from another item has been sold out.
    /// </summary>
    public bool HasFirstPurchase()
    {
        List<GDEUnLockItemData> items = GDEDataExtensions.GetDataList<GDEUnLockItemData>();
        for (int i = 0; i < items.Count; i++)
        {
            if (!string.IsNullOrEmpty(items[i].firstPurchaseUnlock))
            {
                GDEUnLockItemData firstPurchaseItem = items[i].firstPurchaseUnlock.TryGetCustom<GDEUnLockItemData>();
                if (firstPurchaseItem != null && firstPurchaseItem.goodCount == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool NeedRewardTip()
    {
        return !HasGotReward() && HasFirstPurchase();
    }

    /// <summary>
    /// Called before a real-money purchase. While it can still be the first purchase, the after-purchase
    /// callback waits for the first-purchase tip instead of running at once, and the flag is cleared.
    /// </summary>
    public static void DetectFirstRewardTipFinishCallback(ref bool checkCallback, System.Action callback)
    {
        if (checkCallback && !instance.HasGotReward() && !instance.HasFirstPurchase())
        {
            checkCallback = false;
            instance.tipFinishCallback = callback;
            instance.waitForFirstPurchase = true;
        }
    }

    void Update()
    {
        if (!waitForFirstPurchase || Time.unscaledTime < nextCheckTime)
        {
            return;
        }
        // The bill is paid asynchronously, so the store is looked at twice a second until it is.
        nextCheckTime = Time.unscaledTime + 0.5f;
        if (NeedRewardTip())
        {
            waitForFirstPurchase = false;
            WidgetManager.Instance.Push(WidgetName.FirstPurchaseTipPanel, true, true, false, false, true);
        }
    }

    void PurchaseRewardEvent(NotificationCenter.Notification note)
    {
        if (note.sender is FirstPurchaseTipW)
        {
            PlayerPrefs.SetInt(RewardGotPrefsKey, 1);
            waitForFirstPurchase = false;
            System.Action callback = tipFinishCallback;
            tipFinishCallback = null;
            UnlockTypePanel.InvokeAction(callback);
        }
    }
}
