/*
 * Polls on a short timer whether the garage's current car and car list hold anything the player
 * could unlock right now, and shows or hides up to four indicator objects to match. Update counts
 * freshLeftTime down and calls FreshState, which rereads the user data and the current car and
 * then asks CheckItemsUnlock and CheckUpgrade. Both of those rely on the coin and ad-watch tests
 * at the bottom of the class. An item counts as unlockable when its unlock type allows coins and
 * the player has enough, or allows watching an ad and a reward ad is ready.
 */
using UnityEngine;

public class GarageUnlockCheck : MonoBehaviour {
	public Garage targetGarage;
	public GameObject paintUnlockAvailable;
	public GameObject tyreUnlockAvailable;
	public GameObject upgradeAvailable;
	public GameObject buyCarAvailable;
	public float freshInterval = 0.2f;
	public float freshLeftTime = 0;

	public GameDataEditor.GDEUserDataData userData;
	public GameDataEditor.GDECarData preCarData;
	public int preCoinCount = -1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// A negative freshLeftTime stops polling. Starting at 0, the first frame drives it below
		// zero and refreshes at once, and FreshState then rearms it, so with freshInterval 0.2 the
		// indicators update about every 0.2 s.
		if(freshLeftTime >= 0){
			freshLeftTime -= Time.deltaTime;
			if(freshLeftTime <= 0){
				FreshState();
			}
		}
	}

	public void FreshState(){
		freshLeftTime = freshInterval;

		userData = Main.Sington().GetUserData();
		preCarData = targetGarage.GetNowCar();
		preCoinCount = userData.money;

		// Paint, tyre and upgrade badges stay hidden while the current car itself is locked; the
		// buy-car badge does not depend on that.
		if(paintUnlockAvailable != null)
			paintUnlockAvailable.SetActive( CheckItemsUnlock(preCarData.paint_list, preCoinCount) && preCarData.isunlock);

		if(tyreUnlockAvailable != null)
			tyreUnlockAvailable.SetActive( CheckItemsUnlock(preCarData.wheel_list, preCoinCount) && preCarData.isunlock );

		if(upgradeAvailable != null)
			upgradeAvailable.SetActive( CheckUpgrade(preCarData, preCoinCount) && preCarData.isunlock );

		if(buyCarAvailable != null){
			buyCarAvailable.SetActive(CheckBuyCar(targetGarage.cars, preCoinCount));
		}
	}

	public bool CheckUpgrade(GameDataEditor.GDECarData targetCar, int coinCount){
		bool flag = false;
		// A car at maxLevel never shows the upgrade badge, whatever the coin count.
		if(targetCar.nowLevel != targetCar.maxLevel){
			if(CoinUnlockAvailable(coinCount, targetCar.upgradeItem) ||
				WatchUnlockAvailable(SDKManager.Instance().IsRewardAdReady(), targetCar.upgradeItem)){
				flag = true;
			}
		}
		return flag;
	}

	public bool CheckBuyCar(System.Collections.Generic.List<GameDataEditor.GDECarData> carList, int coinCount){
		return CheckItemsUnlock<GameDataEditor.GDECarData>(carList, coinCount);
	}

	bool CheckItemsUnlock<T>(System.Collections.Generic.List<T> itemList, int coinCount) where T : GameDataEditor.IGDEPropertyUnLockItem, GameDataEditor.IGDEPropertyIsunlock{
		bool rewardAdReady = SDKManager.Instance().IsRewardAdReady();
		bool flag = false;
		// The result is true when at least one still-locked item passes either test; already
		// unlocked items are ignored, and an empty list gives false.
		for(int i = 0; i < itemList.Count; i++){
			if(!itemList[i].isunlock){
				if(CoinUnlockAvailable(coinCount, itemList[i]) || 
					WatchUnlockAvailable(rewardAdReady, itemList[i])){
					flag = true;
				}
			}
		}
		return flag;
	}

	bool WatchUnlockAvailable<T>(bool rewardAdReady, T item) where T : GameDataEditor.IGDEPropertyUnLockItem {
		return WatchUnlockAvailable(rewardAdReady, item.unLockItem);
	}

	bool WatchUnlockAvailable(bool rewardAdReady, GameDataEditor.GDEUnLockItemData item){
		return	rewardAdReady &&
			UnlockTypePanel.WatchUnlockAvailable(item.unlockType);
	}

	bool CoinUnlockAvailable<T>(int coinCount, T item) where T : GameDataEditor.IGDEPropertyUnLockItem {
		return CoinUnlockAvailable(coinCount, item.unLockItem);
	}

	bool CoinUnlockAvailable(int coinCount, GameDataEditor.GDEUnLockItemData unLockItem){
		// Equal counts pass: 500 coins against a cost of 500 gives true.
		return 	UnlockTypePanel.CoinUnlockAvailable(unLockItem.unlockType) &&
			!(coinCount < unLockItem.coin);//check if coin is enough, when unlock type allow coin unlock only
	}
}
