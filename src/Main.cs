/*
 * Central singleton that looks up game data records and keeps the player's three currencies: cash
 * (money), gold and token keys. Sington creates a persistent GameObject carrying Main on first use
 * and initializes the data manager, so static helpers can call it at any time. Level keys are
 * built from the current mode name: for mode name A, level 3 gives "A_Level3", and wave 2 of it
 * gives "A_Level3_Wave2". Every currency change goes through AdjustMoney, which checks the balance
 * for spends, updates the user record and plays a sound.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using GameDataEditor;
using PromotSystem;

public class Main : MonoBehaviour
{
    [SerializeField]
    private GDEUserDataData _userData;

    void Awake()
    {
    }

    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
		GDELevelDataData data;
		// Returns whatever TryGetCustom writes to data; its success result is ignored.
		GDEDataExtensions.TryGetCustom (GetNowModeLevelKey(levelIndex),  out data);
        return data;
    }

    //get data of the shop data
    public GDEShopData GetShopData(string key)
    {
		GDEShopData data;
		GDEDataExtensions.TryGetCustom(key, out data);
        return data;
    }

    public static string GetNowModeLevelKey(int level)
    {
        return Main.Sington().GetNowModeData().modeName + "_Level" + level;
    }

    public GDELevelDataData GetNowModeLevelData(int level)
    {
        return GetNowModeLevelData(GetNowModeLevelKey(level));
    }

    public GDELevelDataData GetNowModeLevelWaveData(int level, int wave)
    {
        return GetNowModeLevelData(GetNowModeLevelKey(level) + "_Wave" + wave);
    }

    public GDELevelDataData GetNowModeLevelData(string key)
    {
		GDELevelDataData data;
		GDEDataExtensions.TryGetCustom (key,  out data);
            return data;
    }

    public GDEAchievementData GetAchievementData(string key)
    {
		GDEAchievementData value;
		GDEDataExtensions.TryGetCustom<GDEAchievementData>(key, out value);
		return value;
    }

    public GDEAchievementStageData GetAchievementStageData(string key)
    {	
		GDEAchievementStageData value;
		GDEDataExtensions.TryGetCustom<GDEAchievementStageData>(key, out value);
		return value;
    }

    public GDEModeDataData GetNowModeData()
    {
        return ModeInfo.GetSington().GetNowModeData(false);
    }

    public GDEModeDataData GetModeData(GDEModeDataDataKeys modeType)
    {
        return ModeInfo.GetSington().GetModeData(modeType);
    }

    public GDEUserDataData GetUserData()
    {
        // The user record is fetched by the key "UserData" only while the cached field is empty,
        // then reused.
        if (_userData.IsNullOrEmpty())
        {
			GDEDataExtensions.TryGetCustom ("UserData", out _userData);
        }
        return _userData;
    }

	public static bool CheckEnoughtMoney(GDEUnLockItemData item, bool isGoldMoney, bool isTokenKey)
	{
		// The amount field is chosen by currency flag: token keys take priority over gold, and
		// cash is used when both flags are false.
		return CheckEnoughtMoney(isTokenKey ? item.tokenKey : isGoldMoney ? item.gold : item.coin, isGoldMoney, isTokenKey);
	}

	public static bool CheckEnoughtMoney(int count, bool isGoldMoney, bool isTokenKey)
	{
		if (isTokenKey)
			return Sington().GetUserData().tokenKey >= count;
		else
			return (isGoldMoney ? Main.Sington().GetUserData().gold : Main.Sington().GetUserData().money) >= count;
	}

	public static void EarnMoney(int count, bool playSoundEffect = true, bool isGoldMoney = false, bool isTokenKey = false)
	{
		AdjustMoney(count, playSoundEffect, isGoldMoney, isTokenKey);
	}

	public static bool PayMoeny(GDEUnLockItemData item, bool playSoundEffect, bool isGoldMoney, bool isTokenKey)
	{
		bool paid = PayMoeny(isTokenKey ? item.tokenKey : isGoldMoney ? item.gold : item.coin, playSoundEffect, isGoldMoney, isTokenKey);
		return paid;
	}

	public static bool PayMoeny(int count, bool playSoundEffect, bool isGoldMoney, bool isTokenKey)
	{
		return AdjustMoney(-count, playSoundEffect, isGoldMoney, isTokenKey);
	}

	public static bool AdjustMoney(int countOffset, bool playSoundEffect, bool isGoldMoney, bool isTokenKey)
	{
		// An earning (offset zero or more) always passes. A spend passes only if the balance
		// covers it: with money 50, an offset of -80 returns false and changes nothing.
		if (countOffset >= 0 || CheckEnoughtMoney(-countOffset, isGoldMoney, isTokenKey))
		{
			// These hooks run for cash only. A negative offset is a spend, recorded as spend-cash
			// achievement progress.
			if (!isGoldMoney && !isTokenKey)
			{
				if (countOffset < 0)
					AchievementManager.GetSington().StoreValue_SpendCashNumber(-countOffset);
				else
					NotificationCenter.DefaultCenter.PostNotification(null, "DoCashScale");
			}

			if (isTokenKey)
				Sington().GetUserData().tokenKey += countOffset;
			else if (isGoldMoney)
				Sington().GetUserData().gold += countOffset;
			else
				Sington().GetUserData().money += countOffset;

			// The sound name follows the same currency order: "Keys", then "GoldBuy", else "Buy".
			if (playSoundEffect)
				MasterAudio.PlaySound(isTokenKey ? "Keys" : isGoldMoney ? "GoldBuy" : "Buy");

			return true;
		}
		return false;
	}

	public static bool CheckUnlockItemsAvailable(GDEUnLockItemData item)
	{
		// Only a goodCount of exactly 0 fails; -1, which SellUnlockItems never decrements, passes
		// like any positive stock.
		if (item.goodCount == 0) 
		{
			return false;
		}
		return true;
	}

	public static void SellUnlockItems<T>(T item) where T : IGDEPropertyUnLockItem
	{
		SellUnlockItems(item.unLockItem);
	}

	public static void SellUnlockItems(GDEUnLockItemData item)
	{
		if(item == null)
		{
			Debug.LogError("GDEUnLockItemData Item is null");
			return;
		}
		// A stock of -1 is never decremented.
		if(item.goodCount == -1)
			return;
		if (item.goodCount > 0)
		{
			item.goodCount -= 1;
			// Selling an item also sells the item named by firstPurchaseUnlock, following the
			// chain recursively; a null lookup result ends it with an error log.
			if(!string.IsNullOrEmpty(item.firstPurchaseUnlock))
			{
				GDEUnLockItemData firstPurchaseItem;
				GDEDataExtensions.TryGetCustom<GDEUnLockItemData>(item.firstPurchaseUnlock, out firstPurchaseItem);
				SellUnlockItems(firstPurchaseItem);
			}
		}
		else
		{
			Debug.LogError(item.Key + " --> Good have been sell out. Shouldn't be selled again");
		}
	}

    // Update is called once per frame
    void Update()
    {

    }

    static Main _Sington;
    public static Main Sington()
    {
        if (_Sington == null)
        {
            // The object is created outside any scene and survives scene loads, so the cached user
            // data stays in memory across scenes.
            GameObject obj = new GameObject();
            obj.name = "Main";
            DontDestroyOnLoad(obj);
            _Sington = obj.AddComponent<Main>();

            // The data manager is initialized only when the singleton is first created, before any
            // lookup through it.
            GDEDataExtensions.InitGDEDataManager();

            return _Sington;
        }
        else
        {
            return _Sington;
        }
    }

	/// <summary>
	/// Spends cash with a sound. The result of PayMoeny is dropped, so a spend that fails for lack
	/// of money doesn't notify the caller.
	/// </summary>
	public void SpendCash(int number){
		Main.PayMoeny (number, true, false, false);
	}
}
