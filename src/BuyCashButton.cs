/*
 * Shop entry button: FillInfo copies a shop record into the labels and icon and fixes the pack
 * type, and a click either trades in-game coin for token keys directly or starts a real-money
 * purchase whose success callback grants coin or gold. FillInfo must run before any click, since
 * ClickBuy and BuySucceeded both read data.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using ExtensityMethodLibrary;

public class BuyCashButton : SDKComponent
{
	public bool isHot;
	public Text realMoneyText;
	public Text addCoinText;
	public Image hotImage;
	public Button clickButton;
	public Image iconImage;
	[SerializeField]
	private GDEShopData data;
	public GDEItemTypeDataKeys itemType = GDEItemTypeDataKeys.CashPack;
	
	/// <summary>
	/// Start subscribes through clickButton, so it must be set here or in the Inspector beforehand.
	/// </summary>
	public	void OnReset()
	{
		clickButton = GetComponent<Button>();
	}

	void Start()
	{
		clickButton.onClick.AddListener( ClickBuy );
	}

	public void FillInfo( GDEShopData shopDate )
	{
		data = shopDate;
		isHot = data.isHot;
		gameObject.name = data.Key;


        //Icon
		iconImage.sprite = UnlockTypePanel.GetIcon(data.unLockItem.firstPurchaseIcon);
        
		//Type	
		itemType = data.unLockItem.itemType.Key.ToString().ParseEumn<GDEItemTypeDataKeys>();

		//price
		if(itemType ==  GDEItemTypeDataKeys.TokenKeyPack)
		{
			realMoneyText.text =  data.unLockItem.coin.ToString() ;
		}
		else
		{
			realMoneyText.text = UnlockTypePanel.GetUsdPriceString( data.unLockItem.usd );
		}
		//气泡数字
		if( itemType == GDEItemTypeDataKeys.CashPack ) 
		{
			addCoinText.text =  data.unLockItem.coin.ToString();
		}
		else if( itemType == GDEItemTypeDataKeys.GoldPack ) 
		{
			addCoinText.text =  data.unLockItem.gold.ToString();
		}
		else if( itemType == GDEItemTypeDataKeys.TokenKeyPack ) 
		{
			addCoinText.text =  data.unLockItem.tokenKey.ToString();
		}

		//Hot
		UnlockTypePanel.ToggleOjectActive<Image>( hotImage, isHot);
    }

	public void ClickBuy()
	{
		// This branch deducts coin and grants keys locally, with no SDK call.
		if(itemType == GDEItemTypeDataKeys.TokenKeyPack)
		{
			if ( Main.CheckEnoughtMoney(  data.unLockItem.coin, false, false) ) 
			{
				Main.PayMoeny( data.unLockItem.coin, false, false, false );
				Main.EarnMoney(  data.unLockItem.tokenKey, true, false, true );
			}
			else
			{
				InfoWindowsCtrl.AddInfo( gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop" , false, string.Empty);
			}
		}
		else
		{
			SDKManager.Instance().BillItem( this, data.unLockItem.purchaseId);
		}
	}

	void GoShop()
	{
		FindObjectOfType<TopBarW>().OnCashClick();
	}

	/// <summary>
	/// Only CashPack and GoldPack grant currency here; the real-money spend is recorded for every
	/// type that reaches this callback.
	/// </summary>
	public	override void	BuySucceeded()
	{
		if ( itemType == GDEItemTypeDataKeys.CashPack ) 
		{
			Main.EarnMoney( data.unLockItem.coin, true, false, false );
		}
		else if( itemType == GDEItemTypeDataKeys.GoldPack ) 
		{
			Main.EarnMoney( data.unLockItem.gold, true, true, false );
		}
		AchievementManager.GetSington().StoreValue_SpendRealMoneyNumber(data.unLockItem.usd);
    }
}
