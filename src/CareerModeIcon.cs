/*
 * One career-mode level button. SetLock shows it either grayed with a lock or with its number and
 * stars, and a click either starts the level or tries to buy it. Buying spends keys first. If the
 * player is short of keys, a popup offers the shortfall in cash or a real-money purchase, and
 * every successful path ends in BuySucceedSetLock.
 */
using UnityEngine;
using GameDataEditor;
using UnityEngine.UI;
using milaTor.Widget;
using DarkTonic.MasterAudio;

public class CareerModeIcon : ModePanelBase {
	public GameObject lockimage;
	/// <summary>
	/// The level.
	/// </summary>
	public int level;
	public Text  levelText;
	public int starCount;
	public bool islock;
	public GDELevelDataData levelData;
	public Image starImage;
	public Image[] Stars;
	public Sprite[] starSprites;
	public Button clickButton;
	public int price = 1;
	public Text priceText;
	public  Image levelBG;
	
	// Use this for initialization
	void Start () {
		clickButton.onClick.AddListener (OnClick);

	}
	

	
	public void SetLock(bool setlock = true)
	{
		SetGray(levelBG,setlock);
		if (setlock) {
			
			islock = true;
			lockimage.SetActive (true);
			starImage.transform.localScale = Vector3.zero;
			levelText.text = string.Empty;
		} else {
			islock = false;
			lockimage.SetActive (false);
			starImage.transform.localScale = Vector3.one;
			// Shows the first starCount stars, e.g. two of three for a starCount of 2.
			for (int i=0; i<Stars.Length; i++) {
				if (i < starCount)
					Stars [i].gameObject.SetActive (true);
				else
					Stars [i].gameObject.SetActive (false);
			}
			
			levelText.text = level.ToString ();
		}
		
	}
	public void BuySucceedSetLock()
	{

		// Unlocks the mode's current level data, which OnClick sets to this button's level before
		// any purchase path starts.
		Main.Sington().GetNowModeData().nowLevelData.isunlock=true;
		islock=false;
		SetLock(false);
		MasterAudio.PlaySound("Buy");
		AchievementManager.GetSington().StoreValue_CareerModeLevelUnlockNumber();
	
	}

	public void OnClick()
	{
		


		MasterAudio.PlaySound("Menu_Click01");
		ModeInfo.GetSington().nowModeType=GDEModeDataDataKeys.Mode_StoryLine;
		if (!islock) {
			Main.Sington().GetNowModeData().nowlevel=level;
			Main.Sington().GetNowModeData().nowLevelData=levelData;
			Loading.LoadScene("ingame", "Loading");
		} else {
			// The level is recorded as current even when locked, so the purchase handlers unlock
			// the right level.
			Main.Sington().GetNowModeData().nowlevel=level;
			Main.Sington().GetNowModeData().nowLevelData=levelData;
			BuyLevelYes();
		}



	}


	void BuyLevelYes()
	{

		if (Main.Sington().GetUserData().tokenKey >= price) {
			Main.Sington().GetUserData().tokenKey-=price;
			BuySucceedSetLock ();
		} else {
			
			// Converts the missing keys to cash at the "cash1" shop rate; with price 3, 1 key held
			// and a compare of 100, this is 200.
			int cashprice=(price - Main.Sington().GetUserData().tokenKey)*(int)Main.Sington().GetShopData("cash1").compare;
			
			// Names OnCashBuy and OnRealBuySucceed on this object as the popup's two purchase
			// callbacks.
			ModeBuyPop.AddInfo(gameObject,

			                                   "Don't have enough Keys!Do you wanna unlock it now?",
			                                   cashprice.ToString(),
			                                   "OnCashBuy",
			                                   levelData.usd.ToString(),
			                                   levelData.paykey,
			                                   "OnRealBuySucceed");
			
		}
	}
	public void OnCashBuy()
	{
		
		// Recomputes the same shortfall price as BuyLevelYes from the current key count; on
		// success the held keys are used up too, so tokenKey becomes 0.
		int cashprice=-(Main.Sington().GetUserData().tokenKey - price)*(int)Main.Sington().GetShopData("cash1").compare;
		if (Main.Sington().GetUserData().money >= cashprice) {
			Main.Sington().SpendCash( cashprice);
			
			Main.Sington().GetUserData().tokenKey=0;
			BuySucceedSetLock ();
		} else {
			InfoWindowsCtrl.AddInfo(gameObject,
			                        "Not enough cash!\nDo you want to buy some?",
			                        "GoShop",
			                        false,
			                        string.Empty
			                        );
		}
		
		
	}

	public void GoShop()
	{
		// Opens the shop and switches it straight to its token section.
		wSingleton<WidgetManager>.Instance.Push(WidgetName.ShopPanle, true,true,false,false,true);
		ShopPanel shopPanel=(wSingleton<WidgetManager>.Instance.GetWidget(WidgetName.ShopPanle) as ShopPanel);
		shopPanel.OnTokenButtonClick();
	}

	public void OnRealBuySucceed()
	{
		BuySucceedSetLock();
	}
}
