/*
 * Drives an item-unlock panel that offers coins, gold, token keys, a real-money purchase, a
 * rewarded ad or a gift shop entry as ways to unlock one GDEUnLockItemData. SetUnlockData or
 * SetUnlockType first stores the item and the success callbacks. It then shows each method's
 * button root or its mask root, based on the item's unlock-type string and an availability flag.
 * Button handlers log click analytics and then spend currency or hand off to SDKManager. The coin,
 * gold, key, dollar and ad paths all end in UnlockSuccess, and static helpers cover toggling, type
 * checks, icons, names and dollar prices.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using milaTor.Widget;
using System.Collections.Generic;
using GameDataEditor;
using ExtensityMethodLibrary;
public class UnlockTypePanel : SDKComponent
{
	/// <summary>
	/// Prefix for displayed dollar prices; the string overload of GetUsdPriceString uses it to
	/// detect a price that is already formatted, such as "$ 1.99".
	/// </summary>
	private const string usdPriceHeader = "$ ";

	/// <summary>
	/// The success callback.
	/// </summary>
	public System.Action successCallback;

	/// <summary>
	/// True only while an after-first-purchase callback is set; UnlockSuccess then runs that
	/// callback itself, and UnLockByPurchassItem passes this flag by ref to FirstPurchaseSingleton,
	/// which can change it.
	/// </summary>
	[ReadOnly]
	private bool checkCallbackAfterFirstPurchase;
	/// <summary>
	/// Set it through SetUnlockSuccessCallback so the flag above stays in step; assigning this
	/// field directly leaves the flag unchanged.
	/// </summary>
	public System.Action successCallbackAfterFirstpurchase;

	/// <summary>
	/// Unlocks the type root.
	/// </summary>
	public GameObject unlockTypesRoot;

	/// <summary>
	/// Unlocks the type mask root.
	/// </summary>
	public GameObject unlockTypeMaskRoot;

	/// <summary>
	/// Coin items
	/// </summary>
	/// The coin price text.
	[Header("Coin Items")]
	public Text coinPriceText;

	/// <summary>
	/// The coin unlock root.
	/// </summary>
	public GameObject coinUnlockRoot;

	/// <summary>
	/// The coin unlock mask root.
	/// </summary>
	public GameObject coinUnlockMaskRoot;

	public System.Action coinClickAnalyticsAction;
	public System.Action coinSuccessAnalyticsAction;


	/// <summary>
	/// Watch Ad items
	/// </summary>
	[Header("Watch Ad Items")]
	public GameObject watchUnlockRoot;
	/// <summary>
	/// The watch unlock mask root.
	/// </summary>
	public GameObject watchUnlockMaskRoot;
	/// <summary>
	/// Extra click hook for the ad button; SetUnlockAnalyticsAction never touches it, so it
	/// survives a keyword change.
	/// </summary>
	public System.Action watchAdClickAdditionAction;
	public System.Action watchAdClickAnalyticsAction;
	public System.Action watchAdSuccessAnalyticsAction;


	/// <summary>
	/// Dollar items
	/// </summary>
	[Header("Dollar Items")]
	public bool dollarPurchaseRemoveAd;
	public Text dollarPrice;
	public GameObject dollarUnlockRoot;
	public GameObject dollarUnlockMaskRoot;
	public System.Action dollarClickAnalyticsAction;
	public System.Action dollarSuccessAnalyticsAction;



	/// <summary>
	/// Gift items
	/// </summary>
	[Header("Gift Items")]
	public GameObject giftUnlockRoot;

	/// <summary>
	/// The gift unlock mask root.
	/// </summary>
	public GameObject giftUnlockMaskRoot;

	/// <summary>
	/// Gold items
	/// </summary>
	[Header("Gold Items")]
	public Text goldPriceText;
	public GameObject goldUnlockRoot;
	public GameObject goldUnlockMaskRoot;
	public System.Action goldClickAnalyticsAction;
	public System.Action goldSuccessAnalyticsAction;


	/// <summary>
	/// TokenKey items
	/// </summary>
	[Header("TokenKey Items")]
	public Text tokenKeyPriceText;
	public GameObject tokenKeyUnlockRoot;
	public GameObject tokenKeyUnlockMaskRoot;
	public System.Action tokenKeyClickAnalyticsAction;
	public System.Action tokenKeySuccessAnalyticsAction;


	/// <summary>
	/// Datas And Items
	/// </summary>
	[Header("Datas And Items")]
	public string analyticsKeyWord = string.Empty;

	/// <summary>
	/// Starts as an empty instance so the price and type methods have data to read before
	/// SetUnlockType stores a real item; passing null to SetUnlockType keeps whatever is here.
	/// </summary>
	public GDEUnLockItemData unLockItem = new GDEUnLockItemData();
	/// <summary>
	/// Runs on every UnlockSuccess after successCallback; its exceptions are logged, not rethrown.
	/// </summary>
	public UnityEvent successAdditionAction = new UnityEvent();

	/// <summary>
	/// Shows the unlock buttons only while the item is still locked: availableFlag is the inverse
	/// of itemData.isunlock, so an unlocked item gets the masks instead.
	/// </summary>
	public void SetUnlockData<T>(T itemData, System.Action unlockSuccessCallback = null, System.Action callbackAfterFirstpurchase = null) where T : IGDEData, IGDEPropertyIsunlock, IGDEPropertyUnLockItem
	{
		this. SetUnlockType (itemData.unLockItem,
			unlockSuccessCallback,
			!itemData.isunlock,
			callbackAfterFirstpurchase);
	}

	/// <summary>
	/// A null unLockItem keeps the stored item, but both callbacks are always replaced, so passing
	/// null for them clears them.
	/// </summary>
	public void SetUnlockType(GDEUnLockItemData unLockItem, System.Action unlockSuccessCallback = null,
                              bool availableFlag = true, System.Action callbackAfterFirstpurchase = null)
	{
		if (unLockItem != null)
		{
			this.unLockItem = unLockItem;
		}

		SetUnlockSuccessCallback (unlockSuccessCallback, callbackAfterFirstpurchase);
		SetUnlockType (availableFlag);
	}

    public void SetAvailable(bool flag)
    {
        SetUnlockType(flag);
    }

    /// <summary>
    /// Reads the type key from the stored item, so unLockItem.unlockType must not be null here.
    /// </summary>
    public void SetUnlockType(bool availableFlag = true)
	{
		SetUnlockType (unLockItem.unlockType.Key, availableFlag);
	}

    /// <summary>
    /// An empty or null unlockType enables every method, since UnlockTypeAvailable treats it as no
    /// restriction.
    /// </summary>
    public void SetUnlockType(string unlockType, bool availableFlag = true)
	{
		// The outer root and its mask are exclusive: one is shown and the other hidden.
		ToggleOjectActive (unlockTypesRoot, availableFlag);
		ToggleOjectActive (unlockTypeMaskRoot, !availableFlag);

		// Every method below follows one pattern: an allowed method shows its root when
		// availableFlag is true and its mask when false, and a method not named in unlockType
		// hides both. For example, "CoinWatchAd" with availableFlag false shows only the coin and
		// ad masks.
		var coinAvalable = CoinUnlockAvailable (unlockType);
		if (coinAvalable)
		{
			// Price text is refreshed only for allowed methods, so labels of hidden methods keep
			// their previous values.
			UpdateCoinPriceText ();
		}
		ToggleOjectActive (coinUnlockRoot, coinAvalable && availableFlag);
		ToggleOjectActive (coinUnlockMaskRoot, coinAvalable && !availableFlag);


		var watchAvalable = WatchUnlockAvailable (unlockType);
		ToggleOjectActive (watchUnlockRoot, watchAvalable && availableFlag);
		ToggleOjectActive (watchUnlockMaskRoot, watchAvalable && !availableFlag);

		var dollarAvalable = DollarUnlockAvailable (unlockType);
		if (dollarAvalable)
		{
			UpdateDollarPriceText ();
		}
		ToggleOjectActive (dollarUnlockRoot, dollarAvalable && availableFlag);
		ToggleOjectActive (dollarUnlockMaskRoot, dollarAvalable && !availableFlag);



		var giftAvalable = GiftUnlockAvailable (unlockType);
		ToggleOjectActive (giftUnlockRoot, giftAvalable && availableFlag);
		ToggleOjectActive (giftUnlockMaskRoot, giftAvalable && !availableFlag);

		var goldAvalable = GoldUnlockAvailable (unlockType);
		if (goldAvalable)
		{
			UpdateGoldPriceText ();
		}
		ToggleOjectActive (goldUnlockRoot, goldAvalable && availableFlag);
		ToggleOjectActive (goldUnlockMaskRoot, goldAvalable && !availableFlag);

		var tokenKeyAvalable = TokenKeyUnlockAvailable (unlockType);
		if (tokenKeyAvalable)
		{
			UpdateTokenKeyPriceText ();
		}
		ToggleOjectActive (tokenKeyUnlockRoot, tokenKeyAvalable && availableFlag);
		ToggleOjectActive (tokenKeyUnlockMaskRoot, tokenKeyAvalable && !availableFlag);
	}

	/// <summary>
	/// Whether UnlockSuccess later runs the after-first-purchase callback is decided here, from
	/// that callback being non-null.
	/// </summary>
	public void SetUnlockSuccessCallback(System.Action unlockSuccessCallback,System.Action callbackAfterFirstpurchase = null)
	{
		this.successCallback = unlockSuccessCallback;
		this.successCallbackAfterFirstpurchase = callbackAfterFirstpurchase;
		checkCallbackAfterFirstPurchase = this.successCallbackAfterFirstpurchase != null;
	}

	/// <summary>
	/// Replaces all ten analytics hooks at once; a null argument disables that hook, because
	/// InvokeAction skips nulls.
	/// </summary>
	public void SetUnlockAnalyticsAction(System.Action coinClickAction, System.Action coinSuccessAction, System.Action watchClickAdAction, System.Action watchSuccessAdAction, System.Action dollarClickAction, System.Action dollarSuccessAction, System.Action goldClickAction, System.Action goldSuccessAction, System.Action tokenKeyClickAction, System.Action tokenKeySuccessAction)
	{
		this.coinClickAnalyticsAction = coinClickAction;
		this.coinSuccessAnalyticsAction = coinSuccessAction;

		this.watchAdClickAnalyticsAction = watchClickAdAction;
		this.watchAdSuccessAnalyticsAction = watchSuccessAdAction;

		this.dollarClickAnalyticsAction = dollarClickAction;
		this.dollarSuccessAnalyticsAction = dollarSuccessAction;

		this.goldClickAnalyticsAction = goldClickAction;
		this.goldSuccessAnalyticsAction = goldSuccessAction;

		this.tokenKeyClickAnalyticsAction = tokenKeyClickAction;
		this.tokenKeySuccessAnalyticsAction = tokenKeySuccessAction;
	}

	/// <summary>
	/// A non-empty keyword installs hooks that log click and success events tagged with the payment
	/// method. The lambdas read analyticsKeyWord when they run, so a later change to the field
	/// changes what they log. An empty or null keyword clears all ten hooks.
	/// </summary>
	public void SetUnlockAnalyticsAction(string keyword)
	{
		analyticsKeyWord = keyword;
		if (!string.IsNullOrEmpty (analyticsKeyWord))
		{
			SetUnlockAnalyticsAction (() => {
				// Click  coin
				AnalyticsEvent.LogUnlockItemClickEvent (analyticsKeyWord, string.Empty, "ByCoins");
			}, () => {
				// Success  coin
				AnalyticsEvent.LogUnlockItemSuccessEvent (analyticsKeyWord, string.Empty, "ByCoins");
			}, () => {
				// Click Ads
				AnalyticsEvent.LogUnlockItemClickEvent (analyticsKeyWord, string.Empty, "ByWatch Ad");
			}, () => {
				// Success Ads 
				AnalyticsEvent.LogUnlockItemSuccessEvent (analyticsKeyWord, string.Empty, "ByWatch Ad");
			}, () => {
				// Click  dollar
				AnalyticsEvent.LogUnlockItemClickEvent (analyticsKeyWord, string.Empty, "ByDollar");
			}, () => {
				// Success  dollar
				AnalyticsEvent.LogUnlockItemSuccessEvent (analyticsKeyWord, string.Empty, "ByDollar");
			}, () => {
				// Click Diamond
				AnalyticsEvent.LogUnlockItemClickEvent (analyticsKeyWord, string.Empty, "ByGold");
			}, () => {
				// Success Diamond
				AnalyticsEvent.LogUnlockItemSuccessEvent (analyticsKeyWord, string.Empty, "ByGold");
			}, () => {
				// Click tokenkey
				AnalyticsEvent.LogUnlockItemClickEvent (analyticsKeyWord, string.Empty, "ByKeys");
			}, () => {
				// Success tokenkey
				AnalyticsEvent.LogUnlockItemSuccessEvent (analyticsKeyWord, string.Empty, "ByKeys");
			});
		} else
		{
			SetUnlockAnalyticsAction (null, null, null, null, null, null, null, null, null, null);
		}
	}

	/// <summary>
	/// Refreshes every label, whichever unlock methods are allowed.
	/// </summary>
	public void UpdatePriceTexts()
	{
		UpdateDollarPriceText ();
		UpdateCoinPriceText ();
		UpdateGoldPriceText ();
		UpdateTokenKeyPriceText ();
	}

	/// <summary>
	/// Skipped when the label is not assigned; the stored usd string is normalised to the "$ "
	/// form.
	/// </summary>
	public void UpdateDollarPriceText()
	{
		if (this.dollarPrice != null)
		{
			this.dollarPrice.text = GetUsdPriceString(unLockItem.usd);
		}
	}

	public void UpdateCoinPriceText()
	{
		if (this.coinPriceText != null)
		{
			this.coinPriceText.text = unLockItem.coin.ToString ();
		}
	}

	public void UpdateGoldPriceText()
	{
		if (this.goldPriceText != null)
		{
			this.goldPriceText.text = unLockItem.gold.ToString ();
		}
	}

	public void UpdateTokenKeyPriceText()
	{
		if (this.tokenKeyPriceText != null)
		{
			this.tokenKeyPriceText.text = unLockItem.tokenKey.ToString ();
		}
	}

	#region Gift

	public void UnLockByOnGift()
	{
		Debug.Log ("UnLockByOnGift : " + Time.time);
		// Opens the first-purchase panel in the shop and logs any exception from the widget stack,
		// so the button handler does not throw. This path does not call UnlockSuccess.
		try
		{
			WidgetManager.Instance.Push (WidgetName.CompositeShops, WidgetName.FirstPurchasePanel, true, false, false, false, true);
		}
		catch (System.Exception e)
		{
			UnityEngine.Debug.LogError ("UnLockByOnGift Error: " + e);
		}
	}
	#endregion

	#region Coin

	/// <summary>
	/// Unlocks the by coin buy.
	/// </summary>
	public void UnLockByCashBuy()
	{
		UnLockByCashOrGold (false, false);
	}

	public void UnLockByGoldBuy()
	{
		UnLockByCashOrGold (true, false);
	}

	public void UnLockByTokenKeyBuy()
	{
		UnLockByCashOrGold (false, true);
	}

	/// <summary>
	/// Flag pairs: (false, false) spends coins, (true, false) spends gold and (false, true) spends
	/// token keys; isTokenKey wins if both are true.
	/// </summary>
	private void UnLockByCashOrGold(bool isGoldMoney,bool isTokenKey)
	{

		// Click analytics is guarded so a failing hook cannot stop the purchase; the success hooks
		// below are not guarded, so an exception there skips UnlockSuccess.
		try
		{
			if (isTokenKey)
			{
				InvokeAction (tokenKeyClickAnalyticsAction);
			} else
			{
				InvokeAction (isGoldMoney ? goldClickAnalyticsAction : coinClickAnalyticsAction);
			}
		} catch (System.Exception e)
		{
			UnityEngine.Debug.LogError ("Invoke Click Action Error:" + e.Message);
		}

		// Pays and unlocks only when the balance check passes; otherwise PayMoeny is not called
		// and the not-enough dialog for the matching currency is shown.
		if (Main.CheckEnoughtMoney (unLockItem, isGoldMoney, isTokenKey))
		{
			Main.PayMoeny (unLockItem, true, isGoldMoney, isTokenKey);
			if (isTokenKey)
			{
				InvokeAction (tokenKeySuccessAnalyticsAction);
			} else
			{
				InvokeAction (isGoldMoney ? goldSuccessAnalyticsAction : coinSuccessAnalyticsAction);
			}
			UnlockSuccess ();
		} else
		{
			if (isTokenKey)
			{
				ShowNoEnoughKeys ();
			} else if (isGoldMoney)
			{
				ShowNoEnoughGold ();
			} else
			{
				ShowNoEnoughCoinsDialog ();
			}
		}
	}

	private void ShowNoEnoughCoinsDialog()
	{
		// Anchored to this panel, unlike the gold and key dialogs, which use the top bar.
		InfoWindowsCtrl.AddInfo(this.gameObject,"Not enough cash!\nDo you want to buy some?","GoShop",false,string.Empty);
	}

	public void ShowNoEnoughGold()
	{
		InfoWindowsCtrl.AddInfo(TopBarW.instance.gameObject,"Not enough diamond!\nDo you want to buy some?",
		                        string.Empty,true,string.Empty);
	}
	public void ShowNoEnoughKeys()
	{
		InfoWindowsCtrl.AddInfo(TopBarW.instance.gameObject,"Not enough diamond!\nDo you want to buy some?",
		                        string.Empty,true,string.Empty);
	}

	public void GoShop()
	{
		WidgetManager.Instance.Push (WidgetName.CompositeShops, WidgetName.ShopPanle, true, true, false, false, true);
	}

	#endregion

	#region Dollar

	/// <summary>
	/// Unlocks the by purchass item.
	/// </summary>
	public void UnLockByPurchassItem()
	{
		// Click analytics is guarded so a failing hook cannot block billing.
		try
		{
			InvokeAction (dollarClickAnalyticsAction);
		} catch (System.Exception e)
		{
			UnityEngine.Debug.LogError ("Invoke Click Action Error:" + e.Message);
		}
		// Passes the after-first-purchase flag by ref before billing, so FirstPurchaseSingleton
		// can change it and, with it, whether UnlockSuccess runs CheckActionAfterFirstPurchase.
		FirstPurchaseSingleton.DetectFirstRewardTipFinishCallback (ref checkCallbackAfterFirstPurchase, CheckActionAfterFirstPurchase);
		// Bills the product named by unLockItem.purchaseId; nothing is unlocked here, only later
		// in BuySucceeded.
		SDKManager.Instance().BillItem(this, unLockItem.purchaseId);
	}
	/// <summary>
	/// Override of the SDKComponent purchase hook: logs dollar success first, then runs the shared
	/// unlock flow.
	/// </summary>
	public override void BuySucceeded()
	{
		InvokeAction (dollarSuccessAnalyticsAction);
		UnlockSuccess ();
	}
	void CheckActionAfterFirstPurchase()
	{
		InvokeAction (successCallbackAfterFirstpurchase);
	}
	#endregion

	#region Watch Ad

	public void UnLockByWatchAd()
	{
		// Both click hooks share one try block, so an exception in the analytics hook skips the
		// addition hook, but the ad request still goes ahead.
		try
		{
			InvokeAction (watchAdClickAnalyticsAction);
			InvokeAction (watchAdClickAdditionAction);
		} catch (System.Exception e)
		{
			UnityEngine.Debug.LogError ("Invoke Click Action Error:" + e.Message);
		}
		// The unlock is not granted here; it comes only through OnRewardAdCompleted, and without a
		// ready ad the user gets a dialog instead.
		if (SDKManager.Instance().IsRewardAdReady())
		{
			SDKManager.Instance().WatchRewardAd(this);
		}
		else
		{
			ShowNoAdDialog();
		}
	}

	public void ShowNoAdDialog()
	{
		InfoWindowsCtrl.AddInfo(this.gameObject,"No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.",string.Empty,
		                        true,string.Empty);
	}

	/// <summary>
	/// Override of the SDKComponent ad hook, in the same order as BuySucceeded: analytics before
	/// unlock.
	/// </summary>
	public override void OnRewardAdCompleted()
	{
		InvokeAction (watchAdSuccessAnalyticsAction);
		UnlockSuccess ();
	}
	#endregion

	/// <summary>
	/// Order matters: the item is recorded first, then successCallback runs, then
	/// successAdditionAction, then the after-first-purchase callback if the flag is still set.
	/// </summary>
	public void UnlockSuccess()
	{
		// Empty items are skipped, so a panel with no item data still runs the callbacks.
		if (!unLockItem.IsNullOrEmpty ())
		{
			Main.SellUnlockItems (unLockItem);
		}

		// A null callback is logged, not thrown; an exception from the callback is not caught and
		// stops the later steps.
		if (successCallback != null)
		{
			successCallback.Invoke ();
		} else
		{
			UnityEngine.Debug.LogError ("Success Callback is null");
		}

		try
		{
			successAdditionAction.Invoke ();
		} catch (System.Exception e)
		{
			UnityEngine.Debug.LogException (e);
		}
		if (checkCallbackAfterFirstPurchase)
		{
			CheckActionAfterFirstPurchase ();
		}
	}

	#region Static

	/// <summary>
	/// The generic overloads toggle each component's GameObject; GameObject arguments bind to the
	/// non-generic overloads below, because GameObject is not a Component.
	/// </summary>
	public static void ToggleOjectActive<T>(List<T> list, bool flag) where T:Component
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			ToggleOjectActive<T> (list [i], flag);
		}
	}

	public static void ToggleOjectActive<T>(bool flag, params T[] objs) where T:Component
	{
		if (objs == null ||
            objs.Length == 0)
		{
			return;
		}
		for (int i = 0; i < objs.Length; i++)
		{
			ToggleOjectActive<T> (objs [i], flag);
		}
	}

	/// <summary>
	/// Null is ignored, and SetActive is called only when activeSelf differs, so repeated calls do
	/// no work.
	/// </summary>
	public static void ToggleOjectActive<T>(T obj, bool flag) where T:Component
	{
		if (obj != null)
		{
			if (obj.gameObject.activeSelf != flag)
			{
				obj.gameObject.SetActive (flag);
			}
		}
	}

	public static void ToggleOjectActive(List<GameObject> list, bool flag)
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			ToggleOjectActive (list [i], flag);
		}
	}

	public static void ToggleOjectActive(bool flag, params GameObject[] objs)
	{
		if (objs == null ||
            objs.Length == 0)
		{
			return;
		}
		for (int i = 0; i < objs.Length; i++)
		{
			ToggleOjectActive (objs [i], flag);
		}
	}

	/// <summary>
	/// Same rule as the generic version: null is ignored and SetActive runs only on a change.
	/// </summary>
	public static void ToggleOjectActive(GameObject obj, bool flag)
	{
		if (obj != null)
		{
			if (obj.activeSelf != flag)
			{
				obj.SetActive (flag);
			}
		}
	}

	public static void ToggleButtonInteractable(List<Button> list, bool flag)
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			ToggleButtonInteractable (list [i], flag);
		}
	}

	/// <summary>
	/// Null buttons are ignored, and interactable is written only when it changes.
	/// </summary>
	public static void ToggleButtonInteractable(Button btn, bool flag)
	{
		if (btn != null)
		{
			if (btn.interactable != flag)
			{
				btn.interactable = flag;
			}
		}
	}

	/// <summary>
	/// Each pair of helpers checks one GDEUnlockTypeDataKeys member against the item's unlock type;
	/// the GDEUnlockTypeData overloads need a non-null argument because they read its Key.
	/// </summary>
	public static bool CoinUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Coin);
	}

	public static bool CoinUnlockAvailable(string unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Coin);
	}

	public static bool WatchUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.WatchAd);
	}

	public static bool WatchUnlockAvailable(string unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.WatchAd);
	}

	public static bool DollarUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Dollar);
	}

	public static bool DollarUnlockAvailable(string unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Dollar);
	}

	public static bool GiftUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Gift);
	}

	public static bool GiftUnlockAvailable(string unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Gift);
	}

	public static bool GoldUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Gold);
	}

	public static bool GoldUnlockAvailable(string unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Gold);
	}

	public static bool TokenKeyUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.TokenKey);
	}

	public static bool TokenKeyUnlockAvailable(string unlockType)
	{
		return UnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.TokenKey);
	}

	/// <summary>
	/// The Only helpers need an exact match, unlike the substring test above, so an empty type
	/// string returns false here but true there.
	/// </summary>
	public static bool OnlyCoinUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Coin);
	}

	public static bool OnlyCoinUnlockAvailable(string unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Coin);
	}

	public static bool OnlyWatchUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.WatchAd);
	}

	public static bool OnlyWatchUnlockAvailable(string unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.WatchAd);
	}

	public static bool OnlyDollarUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Dollar);
	}

	public static bool OnlyDollarUnlockAvailable(string unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Dollar);
	}

	public static bool OnlyGiftUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Gift);
	}

	public static bool OnlyGiftUnlockAvailable(string unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Gift);
	}

	public static bool OnlyGoldUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Gold);
	}

	public static bool OnlyGoldUnlockAvailable(string unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.Gold);
	}

	public static bool OnlyTokenKeyUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.TokenKey);
	}

	public static bool OnlyTokenKeyUnlockAvailable(string unlockType)
	{
		return OnlyUnlockTypeAvailable (unlockType, GDEUnlockTypeDataKeys.TokenKey);
	}

	public static bool UnlockTypeAvailable(GDEUnlockTypeData unlockType, GDEUnlockTypeDataKeys targetType)
	{
		return UnlockTypeAvailable (unlockType.Key, targetType);
	}

	/// <summary>
	/// Null or empty means no restriction and allows every method; otherwise the member's name is
	/// searched as a case-sensitive substring, so "CoinGold" allows both Coin and Gold.
	/// </summary>
	public static bool UnlockTypeAvailable(string unlockType, GDEUnlockTypeDataKeys targetType)
	{
		return string.IsNullOrEmpty (unlockType) || unlockType.Contains (targetType.ToString ());
	}

	public static bool OnlyUnlockTypeAvailable(GDEUnlockTypeData unlockType, GDEUnlockTypeDataKeys targetType)
	{
		return OnlyUnlockTypeAvailable (unlockType.Key, targetType);
	}

	/// <summary>
	/// Exact comparison with the member name: "Coin" matches Coin, but "CoinGold" matches neither
	/// Coin nor Gold.
	/// </summary>
	public static bool OnlyUnlockTypeAvailable(string unlockType, GDEUnlockTypeDataKeys targetType)
	{
		return unlockType == targetType.ToString ();
	}

	/// <summary>
	/// Builds a debug line of the form "&lt;target&gt; --&gt; &lt;method&gt; -- "; a delegate with
	/// no target, such as one made from a static method, shows " -&gt; null target" instead.
	/// </summary>
	public static string GetActionInfo(System.Action action)
	{
		string info = string.Empty;
		if (action != null)
		{
			info += action.Target != null ? action.Target.ToString() : " -> null target";
			info += " --> " + action.Method.Name + " -- ";
		} else
		{
			info = " null Action";
		}
		return info;
	}
	public static string GetActionInfo<T>(System.Action<T> action)
	{
		string info = string.Empty;
		if (action != null)
		{
			info += action.Target != null ? action.Target.ToString() : " -> null target";
			info += " --> " + action.Method.Name + " -- ";
		} else
		{
			info = " null Action";
		}
		return info;
	}
	public static string GetActionInfo<T1,T2>(System.Action<T1,T2> action)
	{
		string info = string.Empty;
		if (action != null)
		{
			info += action.Target != null ? action.Target.ToString() : " -> null target";
			info += " --> " + action.Method.Name + " -- ";
		} else
		{
			info = " null Action";
		}
		return info;
	}

	/// <summary>
	/// Null-safe invoke used for every optional hook in this class.
	/// </summary>
	public static void InvokeAction(System.Action action)
	{
		if (action != null)
		{
			action.Invoke ();
		}
	}

	public static void InvokeAction(UnityEvent action)
	{
		if (action != null)
		{
			action.Invoke ();
		}
	}

    //item
    public static Sprite GetIcon<T>(T item) where T : IGDEPropertyIcon, IGDEPropertyUnLockItem
    {
        return GetIcon(GetIconPath(item));
    }

    /// <summary>
    /// Resources.Load returns null when nothing is found at the path, so callers must handle a
    /// missing icon.
    /// </summary>
    public static Sprite GetIcon(string iconPath)
    {
        return Resources.Load<Sprite>(iconPath);
    }

    /// <summary>
    /// Falls back to the unlock item's firstPurchaseIcon when the item has no icon of its own;
    /// item.unLockItem must not be null in that case.
    /// </summary>
    public static string GetIconPath<T>(T item) where T : IGDEPropertyIcon, IGDEPropertyUnLockItem
    {
        if (string.IsNullOrEmpty (item.icon))
        {
            return item.unLockItem.firstPurchaseIcon;
        }
		return item.icon;
	}

    /// <summary>
    /// When showName is empty, falls back to the unlock item's info text, not to a name field.
    /// </summary>
    public static string GetShowName<T>(T item) where T : IGDEPropertyShowName, IGDEPropertyUnLockItem
    {
        if (string.IsNullOrEmpty (item.showName))
        {
            return item.unLockItem.info;
        }
        return item.showName;
    }

    public static string GetInfo<T>(T item) where T : IGDEPropertyInfo, IGDEPropertyUnLockItem
    {
        if (string.IsNullOrEmpty (item.info))
        {
            return item.unLockItem.info;
        }
        return item.info;
    }

    /// <summary>
    /// Appends the float's ToString to "$ ", so 1.99 becomes "$ 1.99"; the decimal mark follows the
    /// current culture.
    /// </summary>
    public static string GetUsdPriceString(float usd)
    {
        return usdPriceHeader + usd;
    }
    /// <summary>
    /// The bare dollar sign, stripped before parsing or reformatting.
    /// </summary>
    private const string usdPriceSigner = "$";

    /// <summary>
    /// Normalises a stored price: "1.99", "1.99$" and "$1.99" all become "$ 1.99", while a string
    /// already starting with "$ " is returned as is. A null string throws.
    /// </summary>
    public static string GetUsdPriceString(string usd)
    {
        if (!usd.StartsWith(usdPriceHeader))
        {
            usd = usdPriceHeader + usd.Replace(usdPriceSigner, string.Empty).Replace(" ", string.Empty);
        }
        return usd;
    }

    public static float GetUsdPricePercentValue(string currentPrice, string oldPrice)
    {
        return GetUsdPriceOfferPercentValue(currentPrice, GetUsdPriceValue(oldPrice));
    }

    /// <summary>
    /// Returns the discount percent. For example, current "$ 2.99" against 9.99 gives 100 * 2.99 /
    /// 9.99, about 29.93, which floors to 29 and yields 71. oldPrice is expected to be positive.
    /// </summary>
    public static float GetUsdPriceOfferPercentValue(string current, float oldPrice)
    {
        float currentPrice = 100 * (GetUsdPriceValue(current) / oldPrice);
        return 100 - Mathf.FloorToInt(currentPrice);
    }

    public static float GetUsdPriceValue(GDEUnLockItemData item)
    {
        float usdDivMaxUsdAdVipValue = 0f;
        GetUsdPriceValue(item, out usdDivMaxUsdAdVipValue);
        return usdDivMaxUsdAdVipValue;
    }

    /// <summary>
    /// When parsing fails, returns false and logs the item key with the raw string; priceValue is
    /// then 0, as float.TryParse sets it.
    /// </summary>
    public static bool GetUsdPriceValue(GDEUnLockItemData item,out float priceValue)
    {
        string usdstr = item.usd;
        bool flag = GetUsdPriceValue(usdstr, out priceValue);
        if (flag == false)
        {
            UnityEngine.Debug.LogError("Error Usd Value:" + item.Key + " -> " + usdstr);
        }
        return flag;
    }

    /// <summary>
    /// Returns 0 and logs an error when the string cannot be parsed.
    /// </summary>
    public static float GetUsdPriceValue(string usd)
    {
        float result = 0f;
        if (GetUsdPriceValue(usd, out result) == false)
        {
            UnityEngine.Debug.LogError("Error Usd Value:" + usd);
        }
        return result;
    }

    /// <summary>
    /// Strips every "$" and space and then parses with the current culture, so "$ 1.99" parses as
    /// 1.99; a null string throws.
    /// </summary>
    public static bool GetUsdPriceValue(string usd, out float priceValue)
    {
        return float.TryParse(usd.Replace(usdPriceSigner, string.Empty).Replace(" ", string.Empty), out priceValue);
    }

    /// <summary>
    /// Adds all of items to showList when flag is true, otherwise to hideList; items must not be
    /// null.
    /// </summary>
    public static void AddList<T>(ref List<T> showList, ref List<T> hideList, List<T> items, bool flag)
    {
        if (flag)
        {
            showList.AddRange(items);
        }
        else
        {
            hideList.AddRange(items);
        }
    }

    /// <summary>
    /// Removes one occurrence of each entry in items, so list [a, a, b] with items [a] becomes [a,
    /// b]; entries not in list are ignored.
    /// </summary>
    public static void RemoveRanger<T>(ref List<T> list, List<T> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (list.Contains(items[i]))
            {
                list.Remove(items[i]);
            }
        }
    }
    #endregion
}
