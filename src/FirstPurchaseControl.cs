/*
 * Applies a bought or won unlock item by its item-type key. Currency packs credit Main, ad removal
 * shuts interstitials and banners, and a lottery chance adds one chance. Any other type unlocks
 * each car, paint, wheel and board record linked to the item. In every case the item is then sold
 * through Main.SellUnlockItems, logged to analytics, and PurchaseRewardEvent is posted from
 * sender, which FirstPurchaseSingleton listens for.
 */
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Grants an unlock item that was bought or won, by its item type.
/// </summary>
public class FirstPurchaseControl
{
    /// <summary>
    /// Packs credit their amount; vehicles, paints, wheels and boards pointing at the item are unlocked.
    /// The item is then sold (stock and first-purchase chain) and "PurchaseRewardEvent" is posted.
    /// </summary>
    public static void RewardItem(AnalyticsEvent sender, GDEUnLockItemData item, string analyticsKeyWord, bool playSoundEffect)
    {
        // With no item type the key matches no pack type, so the item falls through to the unlock
        // search.
        string itemType = item.itemType == null ? string.Empty : item.itemType.Key;
        if (itemType == GDEItemTypeDataKeys.CashPack.ToString())
        {
            Main.EarnMoney(item.coin, playSoundEffect, false, false);
        }
        else if (itemType == GDEItemTypeDataKeys.GoldPack.ToString())
        {
            Main.EarnMoney(item.gold, playSoundEffect, true, false);
        }
        else if (itemType == GDEItemTypeDataKeys.TokenKeyPack.ToString())
        {
            Main.EarnMoney(item.tokenKey, playSoundEffect, false, true);
        }
        else if (itemType == GDEItemTypeDataKeys.RemoveAd.ToString())
        {
            SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
            SDKManager.Instance().CloseAdMobeBannerAllTheTime();
        }
        else if (itemType == GDEItemTypeDataKeys.LotteryChance.ToString())
        {
            DailyLotteryReward.AddLotteryChance(1);
        }
        else
        {
            // Uses the live garage's cars when a garage exists, and otherwise the stored car list.
            List<GDECarData> cars = Garage.garage != null ? Garage.garage.cars : GDEDataExtensions.GetDataList<GDECarData>();
            for (int i = 0; i < cars.Count; i++)
            {
                UnlockMatching(cars[i], item);
                UnlockMatching(cars[i].paint_list, item);
                UnlockMatching(cars[i].wheel_list, item);
                UnlockMatching(cars[i].borad_list, item);
            }
        }
        Main.SellUnlockItems(item);
        AnalyticsEvent.LogUnlockItemSuccessEvent(analyticsKeyWord, item.Key, "ByReward");
        NotificationCenter.DefaultCenter.PostNotification(sender, "PurchaseRewardEvent");
    }

    static void UnlockMatching<T>(List<T> list, GDEUnLockItemData item) where T : IGDEPropertyIsunlock, IGDEPropertyUnLockItem
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            UnlockMatching(list[i], item);
        }
    }

    static void UnlockMatching<T>(T data, GDEUnLockItemData item) where T : IGDEPropertyIsunlock, IGDEPropertyUnLockItem
    {
        // Records are matched by key, not by object, so every record linked to this item is
        // unlocked. For GDEItemData the setter also saves the change.
        if (data != null && data.unLockItem != null && data.unLockItem.Key == item.Key)
        {
            data.isunlock = true;
        }
    }
}
