/*
 * Key enums for item types, game modes, unlock items and unlock payment types. Each starts at None
 * = 0, so an unassigned field of any of these types reads as None. Values are contiguous within
 * each enum.
 */
namespace GameDataEditor
{
	public enum GDEItemTypeDataKeys
	{
		None = 0,
		Vehicle = 1,
		Wheel = 2,
		Board = 3,
		Paint = 4,
		Scene = 5,
		CashPack = 6,
		GameMode = 7,
		LotteryChance = 8,
		RemoveAd = 9,
		LotteryEmpty = 10,
		GoldPack = 11,
		TokenKeyPack = 12,
	}

	public enum GDEModeDataDataKeys
	{
		None = 0,
		Mode_StoryLine = 1,
		Mode_SmallCar = 2,
		Mode_Truck = 3,
		Mode_ForkliftLevel = 4,
		Mode_Plane = 5,
		Mode_ForkliftChallenge = 6,
		Mode_ForkliftCareer = 7,
	}

	public enum GDEUnLockItemDataKeys
	{
		None = 0,
		/// <summary>
		/// cashPackUnlockN has the value N, and its _FirstPurchase twin is N + 6; for example,
		/// cashPackUnlock3 is 3 and cashPackUnlock3_FirstPurchase is 9.
		/// </summary>
		cashPackUnlock1 = 1,
		cashPackUnlock2 = 2,
		cashPackUnlock3 = 3,
		cashPackUnlock4 = 4,
		cashPackUnlock5 = 5,
		cashPackUnlock6 = 6,
		cashPackUnlock1_FirstPurchase = 7,
		cashPackUnlock2_FirstPurchase = 8,
		cashPackUnlock3_FirstPurchase = 9,
		cashPackUnlock4_FirstPurchase = 10,
		cashPackUnlock5_FirstPurchase = 11,
		cashPackUnlock6_FirstPurchase = 12,
		/// <summary>
		/// carUnlock_gift is 13, and carUnlockN is 13 + N, so carUnlock7 is 20.
		/// </summary>
		carUnlock_gift = 13,
		carUnlock1 = 14,
		carUnlock2 = 15,
		carUnlock3 = 16,
		carUnlock4 = 17,
		carUnlock5 = 18,
		carUnlock6 = 19,
		carUnlock7 = 20,
		/// <summary>
		/// First-purchase car keys exist only for cars 4 to 7 and are not numbered in car order
		/// (car 5 is 21 and car 4 is 23), so look them up by name, not by offset.
		/// </summary>
		carUnlock5_FirstPurchase = 21,
		carUnlock6_FirstPurchase = 22,
		carUnlock4_FirstPurchase = 23,
		carUnlock7_FirstPurchase = 24,
		LotteryChanceUnlock = 25,
		/// <summary>
		/// LotteryRewardCoinN is 25 + N, covering 26 to 37.
		/// </summary>
		LotteryRewardCoin1 = 26,
		LotteryRewardCoin2 = 27,
		LotteryRewardCoin3 = 28,
		LotteryRewardCoin4 = 29,
		LotteryRewardCoin5 = 30,
		LotteryRewardCoin6 = 31,
		LotteryRewardCoin7 = 32,
		LotteryRewardCoin8 = 33,
		LotteryRewardCoin9 = 34,
		LotteryRewardCoin10 = 35,
		LotteryRewardCoin11 = 36,
		LotteryRewardCoin12 = 37,
		removead = 38,
		removead_FirstPurchase = 39,
		IgnoreNullUnlockItem = 40,
		specialOfferItem1 = 41,
		/// <summary>
		/// specialOfferUnlockItemN is 41 + N, so items 1 to 16 span 42 to 57.
		/// </summary>
		specialOfferUnlockItem1 = 42,
		specialOfferUnlockItem2 = 43,
		specialOfferUnlockItem3 = 44,
		specialOfferUnlockItem4 = 45,
		specialOfferUnlockItem5 = 46,
		specialOfferUnlockItem6 = 47,
		specialOfferUnlockItem7 = 48,
		specialOfferUnlockItem8 = 49,
		specialOfferUnlockItem9 = 50,
		specialOfferUnlockItem10 = 51,
		specialOfferUnlockItem11 = 52,
		specialOfferUnlockItem12 = 53,
		specialOfferUnlockItem13 = 54,
		specialOfferUnlockItem14 = 55,
		specialOfferUnlockItem15 = 56,
		specialOfferUnlockItem16 = 57,
		/// <summary>
		/// sceneUnlockN is 57 + N.
		/// </summary>
		sceneUnlock1 = 58,
		sceneUnlock2 = 59,
		sceneUnlock3 = 60,
		sceneUnlock4 = 61,
		sceneUnlock5 = 62,
		sceneUnlock6 = 63,
		carUpgrade = 64,
		carPaintUnlock = 65,
		carWheelUnlock = 66,
		carBoardUnlock = 67,
		/// <summary>
		/// LevelRewardCoinN is 67 + N.
		/// </summary>
		LevelRewardCoin1 = 68,
		LevelRewardCoin2 = 69,
		LevelRewardCoin3 = 70,
		LevelRewardCoin4 = 71,
		LevelRewardCoin5 = 72,
		LevelRewardCoin6 = 73,
		LevelRewardCoin7 = 74,
		/// <summary>
		/// goldPackUnlockN is 74 + N, tokenKeyPackUnlockN is 80 + N and gameModeUnlockN is 86 + N,
		/// each for N from 1 to 6.
		/// </summary>
		goldPackUnlock1 = 75,
		goldPackUnlock2 = 76,
		goldPackUnlock3 = 77,
		goldPackUnlock4 = 78,
		goldPackUnlock5 = 79,
		goldPackUnlock6 = 80,
		tokenKeyPackUnlock1 = 81,
		tokenKeyPackUnlock2 = 82,
		tokenKeyPackUnlock3 = 83,
		tokenKeyPackUnlock4 = 84,
		tokenKeyPackUnlock5 = 85,
		tokenKeyPackUnlock6 = 86,
		gameModeUnlock1 = 87,
		gameModeUnlock2 = 88,
		gameModeUnlock3 = 89,
		gameModeUnlock4 = 90,
		gameModeUnlock5 = 91,
		gameModeUnlock6 = 92,
	}

	/// <summary>
	/// Combined payment kinds are separate values, not bit flags: CoinAndDollar is 4, while Coin |
	/// Dollar would give 3, which is WatchAd.
	/// </summary>
	public enum GDEUnlockTypeDataKeys
	{
		None = 0,
		Coin = 1,
		Dollar = 2,
		WatchAd = 3,
		CoinAndDollar = 4,
		CoinAndWatchAd = 5,
		WatchAdAndDollar = 6,
		Gift = 7,
		Tip = 8,
		Lottery = 9,
		SpecialOffer = 10,
		Gold = 11,
		GoldAndCoin = 12,
		GoldAndWatchAd = 13,
		GoldAndDollar = 14,
		TokenKey = 15,
	}
}
