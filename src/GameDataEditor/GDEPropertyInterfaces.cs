/*
 * Contracts with one property each, and every property has both get and set. A data class can
 * implement any combination of them, and callers can then read or write one field through its
 * interface without knowing the concrete class. Property types are string, bool, int, float, Color
 * or a GDE data type.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyAchievementDescribe
	{
		string achievementDescribe { get; set; }
	}

	public interface IGDEPropertyAchievementName
	{
		string achievementName { get; set; }
	}

	public interface IGDEPropertyAchievementStageName
	{
		string achievementStageName { get; set; }
	}

	public interface IGDEPropertyAvailable
	{
		bool available { get; set; }
	}

	public interface IGDEPropertyBackupRewardItemKey
	{
		string backupRewardItemKey { get; set; }
	}

	public interface IGDEPropertyBackupUnlockItemKey
	{
		string backupUnlockItemKey { get; set; }
	}

	public interface IGDEPropertyBelongscene
	{
		string belongscene { get; set; }
	}

	public interface IGDEPropertyBest
	{
		float best { get; set; }
	}

	public interface IGDEPropertyClickPostMassage
	{
		string clickPostMassage { get; set; }
	}

	public interface IGDEPropertyCoin
	{
		int coin { get; set; }
	}

	public interface IGDEPropertyCompare
	{
		float compare { get; set; }
	}

	/// <summary>
	/// exmoney is a float, while coin, gold, money and tokenKey are int, so assigning exmoney to
	/// one of them needs an explicit cast.
	/// </summary>
	public interface IGDEPropertyExmoney
	{
		float exmoney { get; set; }
	}

	public interface IGDEPropertyFirstPurchaseIcon
	{
		string firstPurchaseIcon { get; set; }
	}

	public interface IGDEPropertyFirstPurchaseListOrder
	{
		int firstPurchaseListOrder { get; set; }
	}

	public interface IGDEPropertyFirstPurchaseUnlock
	{
		string firstPurchaseUnlock { get; set; }
	}

	public interface IGDEPropertyFreeModeUnockStarNumber
	{
		int FreeModeUnockStarNumber { get; set; }
	}

	public interface IGDEPropertyG1st
	{
		float g1st { get; set; }
	}

	public interface IGDEPropertyG2st
	{
		float g2st { get; set; }
	}

	public interface IGDEPropertyG3st
	{
		float g3st { get; set; }
	}

	public interface IGDEPropertyGold
	{
		int gold { get; set; }
	}

	public interface IGDEPropertyGoodCount
	{
		int goodCount { get; set; }
	}

	public interface IGDEPropertyHadRewarded
	{
		bool hadRewarded { get; set; }
	}

	public interface IGDEPropertyHandl
	{
		float handl { get; set; }
	}

	public interface IGDEPropertyHandlAdd
	{
		float handlAdd { get; set; }
	}

	public interface IGDEPropertyHaveGet
	{
		bool haveGet { get; set; }
	}

	public interface IGDEPropertyHp
	{
		int hp { get; set; }
	}

	public interface IGDEPropertyIcon
	{
		string icon { get; set; }
	}

	public interface IGDEPropertyInfo
	{
		string info { get; set; }
	}

	public interface IGDEPropertyIsCompleted
	{
		bool isCompleted { get; set; }
	}

	public interface IGDEPropertyIsHot
	{
		bool isHot { get; set; }
	}

	public interface IGDEPropertyIsunlock
	{
		bool isunlock { get; set; }
	}

	public interface IGDEPropertyItemType
	{
		/// <summary>
		/// Typed as GDEItemTypeData, which is a different type from the GDEItemTypeDataKeys enum,
		/// so a key value cannot be assigned here directly.
		/// </summary>
		GDEItemTypeData itemType { get; set; }
	}

	public interface IGDEPropertyLevelNumber
	{
		int levelNumber { get; set; }
	}

	public interface IGDEPropertyLevelPreviewIcon
	{
		string levelPreviewIcon { get; set; }
	}

	public interface IGDEPropertyListOrder
	{
		int listOrder { get; set; }
	}

	public interface IGDEPropertyLotteryListOrder
	{
		int lotteryListOrder { get; set; }
	}

	public interface IGDEPropertyMaxLevel
	{
		int maxLevel { get; set; }
	}

	public interface IGDEPropertyMission1
	{
		string mission1 { get; set; }
	}

	public interface IGDEPropertyMission2
	{
		string mission2 { get; set; }
	}

	public interface IGDEPropertyMission3
	{
		string mission3 { get; set; }
	}

	public interface IGDEPropertyModeName
	{
		string modeName { get; set; }
	}

	public interface IGDEPropertyModeName_Show
	{
		string modeName_Show { get; set; }
	}

	public interface IGDEPropertyMoney
	{
		int money { get; set; }
	}

	public interface IGDEPropertyNormalWaitTime
	{
		int normalWaitTime { get; set; }
	}

	/// <summary>
	/// nowCar holds a GDECarData, while IGDEPropertyNowcar declares a string nowcar. C# names are
	/// case-sensitive, so these are two distinct members and one class may implement both.
	/// </summary>
	public interface IGDEPropertyNowCar
	{
		GDECarData nowCar { get; set; }
	}

	public interface IGDEPropertyNowLanLevel
	{
		int nowLanLevel { get; set; }
	}

	/// <summary>
	/// nowLevel and nowlevel in IGDEPropertyNowlevel are both int and differ only in case, so they
	/// are separate members that can hold different values.
	/// </summary>
	public interface IGDEPropertyNowLevel
	{
		int nowLevel { get; set; }
	}

	public interface IGDEPropertyNowLevelData
	{
		GDELevelDataData nowLevelData { get; set; }
	}

	public interface IGDEPropertyNowMode
	{
		string nowMode { get; set; }
	}

	public interface IGDEPropertyNowScene
	{
		string nowScene { get; set; }
	}

	public interface IGDEPropertyNowStage
	{
		string nowStage { get; set; }
	}

	public interface IGDEPropertyNowStars
	{
		int nowStars { get; set; }
	}

	public interface IGDEPropertyNowValue
	{
		float nowValue { get; set; }
	}

	public interface IGDEPropertyNowcar
	{
		string nowcar { get; set; }
	}

	public interface IGDEPropertyNowlevel
	{
		int nowlevel { get; set; }
	}

	/// <summary>
	/// nowpaint, nowwheel, temppaint and tempwheel all share the type GDEItemData, so they can be
	/// assigned to each other without conversion.
	/// </summary>
	public interface IGDEPropertyNowpaint
	{
		GDEItemData nowpaint { get; set; }
	}

	public interface IGDEPropertyNowwheel
	{
		GDEItemData nowwheel { get; set; }
	}

	public interface IGDEPropertyOutletsPurchaseListOrder
	{
		int outletsPurchaseListOrder { get; set; }
	}

	/// <summary>
	/// Color is the only UnityEngine type in this file, and the import is there for it.
	/// </summary>
	public interface IGDEPropertyPaintcolor
	{
		Color paintcolor { get; set; }
	}

	public interface IGDEPropertyPaykey
	{
		string paykey { get; set; }
	}

	public interface IGDEPropertyProbability
	{
		float probability { get; set; }
	}

	public interface IGDEPropertyPurchaseId
	{
		string purchaseId { get; set; }
	}

	public interface IGDEPropertyPurchaseWaitTime
	{
		int purchaseWaitTime { get; set; }
	}

	public interface IGDEPropertyResouce
	{
		string resouce { get; set; }
	}

	public interface IGDEPropertyReward
	{
		int reward { get; set; }
	}

	public interface IGDEPropertyShowDuration
	{
		int showDuration { get; set; }
	}

	public interface IGDEPropertyShowName
	{
		string showName { get; set; }
	}

	public interface IGDEPropertySpeed
	{
		float speed { get; set; }
	}

	public interface IGDEPropertySpeedAdd
	{
		float speedAdd { get; set; }
	}

	public interface IGDEPropertyStageNumber
	{
		int stageNumber { get; set; }
	}

	public interface IGDEPropertyTemppaint
	{
		GDEItemData temppaint { get; set; }
	}

	public interface IGDEPropertyTempwheel
	{
		GDEItemData tempwheel { get; set; }
	}

	/// <summary>
	/// Time is capitalised, like TypeName and FreeModeUnockStarNumber, and implementers must match
	/// that exact casing.
	/// </summary>
	public interface IGDEPropertyTime
	{
		float Time { get; set; }
	}

	public interface IGDEPropertyTokenKey
	{
		int tokenKey { get; set; }
	}

	public interface IGDEPropertyToshow
	{
		string toshow { get; set; }
	}

	public interface IGDEPropertyTotalValue
	{
		float totalValue { get; set; }
	}

	public interface IGDEPropertyTypeName
	{
		string TypeName { get; set; }
	}

	/// <summary>
	/// unLockItem and upgradeItem share the type GDEUnLockItemData.
	/// </summary>
	public interface IGDEPropertyUnLockItem
	{
		GDEUnLockItemData unLockItem { get; set; }
	}

	public interface IGDEPropertyUnlockMoney
	{
		int unlockMoney { get; set; }
	}

	/// <summary>
	/// unlockType holds a GDEUnlockTypeData, which is distinct from the GDEUnlockTypeDataKeys enum.
	/// </summary>
	public interface IGDEPropertyUnlockType
	{
		GDEUnlockTypeData unlockType { get; set; }
	}

	public interface IGDEPropertyUpgradeItem
	{
		GDEUnLockItemData upgradeItem { get; set; }
	}
}
