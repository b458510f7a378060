/*
 * Grants a one-time first-purchase reward when the tip is hidden or its item animation finishes,
 * whichever comes first. The reward adds coins, marks every car whose unlock type matches
 * rewardItemUnlockType as unlocked, clears the top bar's selection and posts two notifications.
 */
using UnityEngine;
using System.Collections.Generic;
using milaTor.Core;
using GameDataEditor;

public class FirstPurchaseTipW : ItemsTipW
{   
    /// <summary>
    /// Set on the first GetReward call so that the hide listener and the animation end, which both
    /// call it, pay out only once per instance.
    /// </summary>
    bool hasGetReward;
    public int coinNumber = 100000;
    public GDEUnlockTypeDataKeys rewardItemUnlockType = GDEUnlockTypeDataKeys.Gift;

    protected override void Start()
    {
        OnHide.AddListener(GetReward);

        base.Start();
    }
    protected override void PlayItemAnimFinish()
    {
        GetReward();
        base.PlayItemAnimFinish();
    }

    public void GetReward()
    {
        if (hasGetReward)
        {
            return;
        }
        hasGetReward = true;

        // A coinNumber of zero or less skips the payout.
        if (coinNumber > 0)
        {
            Main.EarnMoney(coinNumber, false);
        }
        //物品解锁
        if (rewardItemUnlockType != GDEUnlockTypeDataKeys.None)
        {
            //## 获取车辆列表
            List<GDECarData> carList = null;
            // Uses the Garage instance's car list when one exists, so the unlock flags change the
            // cars it holds; otherwise it uses the list from GetDataList.
            if (Garage.garage != null)
            {
                carList = Garage.garage.cars;
            }
            else
            {
                carList = GDEDataExtensions.GetDataList<GDECarData>();
            }

            for (int i = 0; i < carList.Count; i++)
            {
                if (UnlockTypePanel.UnlockTypeAvailable(carList[i].unLockItem.unlockType, rewardItemUnlockType))
                {
                    carList[i].isunlock = true;
                }
            }
        }

        // The selection is cleared before the notifications go out.
        if (TopBarW.instance != null)
        {
            TopBarW.instance.SetAllUnchoosed();
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
        NotificationCenter.DefaultCenter.PostNotification(this, "PurchaseRewardEvent");
    }
}
