/*
 * One shop button for a wheel, paint or board item. LoadData applies the locked or unlocked look
 * from the item data. A click posts ChangeColor, ChangeWheel or ChangeBoard to preview the item,
 * and tries to buy it if it is still locked. The click then marks this button as the only chosen
 * one, using the shared SetUnChoosed notification that every button observes.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

public class ItemBuyButton : MonoBehaviour {
	public Image paintColor;
	public Image carlock;
	public GameDataEditor.GDEItemData data;
	public Button clickButton;
	public ItemType type;
	public enum ItemType
	{
		wheel,
		paint,
		board
	}
	public Image choosedImage;
	public Garage garage;
	// Use this for initialization
	void Start () {
		clickButton.onClick.AddListener(OnClick);
		// Registering for SetUnChoosed lets any button's click clear the highlight on every
		// button.
		NotificationCenter.DefaultCenter.AddObserver(this,"SetUnChoosed");
		garage = transform.root.GetComponent<Garage>();
		SetUnChoosed();
	}

	public void LoadData(GameDataEditor.GDEItemData ndata)
	{
		data = ndata;
		if (data.isunlock)
		{
			SetUnLock();
		}
		else
		{
			SetLock();
		}
	}

	/// <summary>
	/// Locked items are previewed before the buy attempt, so a refused purchase still shows the
	/// item; all three types take the same buy path.
	/// </summary>
	public void OnClick()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound("Menu_Click01");
		if (data.isunlock)
		{
			ChangeData();
		}
		else
		{
			ChangeData();
			if (type == ItemType.paint)
			{
				BuyYes();
			}
			if (type == ItemType.wheel)
			{
				BuyYes();
			}
			if (type == ItemType.board)
			{
				BuyYes();
			}
		}
		// Order matters: the broadcast clears every highlight, this one included, before this
		// button sets its own.
		NotificationCenter.DefaultCenter.PostNotification(this, "SetUnChoosed");
		SetChoosed();
	}

	private void WatchBuyOk()
	{
		data.isunlock = true;
		SetUnLock();
		ChangeData();
	    DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
	}

	void ChangeData()
	{
		if (type == ItemType.paint)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");
		}
		if (type == ItemType.wheel)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
		}
		if (type == ItemType.board)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeBoard");
		}
	}

	/// <summary>
	/// Buys only when the balance is at least the price: with 500 money and a price of 300 it
	/// spends 300 and unlocks, while with 200 money a prompt appears instead.
	/// </summary>
	void BuyYes()
	{
		if (Main.Sington().GetUserData().money >= data.money)
		{
			Main.Sington().SpendCash(data.money);
			data.isunlock = true;
			SetUnLock();
			ChangeData();
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
		}
		else
		{
			// Yes sends "GoShop" to this object; "OnClick" names the method that asked.
			InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop", false, "OnClick");
		}
	}

	void GoShop()
	{
		WidgetManager.Instance.Push(WidgetName.ShopPanle, true, true, false, false, true);
	}

	void SetLock()
	{
		// Halving scales alpha too, so alpha is reset to 1 below; for paint items a red (1,0,0,1)
		// becomes (0.5,0,0,1).
		Color a = data.paintcolor*0.5f;
		if (type == ItemType.paint)
		{
			a.a = 1;
			paintColor.color = a;
		}
		if (type == ItemType.wheel)
		{
			a = Color.white*0.5f;
			a.a = 1;
			paintColor.sprite = Resources.Load<Sprite>("Icon/WheelIcon/" + data.icon);
		}
		if (type == ItemType.board)
		{
			a = Color.white*0.5f;
			a.a = 1;
		}
		
		a = Color.white*0.5f;
		a.a = 1;
		carlock.gameObject.SetActive(true);
	}

	/// <summary>
	/// Unlocked paint shows its full color; wheels show their icon sprite untinted, and boards show
	/// one shared installed sprite.
	/// </summary>
	void SetUnLock(){
		paintColor.color = data.paintcolor;
		if (type == ItemType.wheel)
		{
			paintColor.color = Color.white;
			paintColor.sprite = Resources.Load<Sprite>("Icon/WheelIcon/" + data.icon);
		}
		if (type == ItemType.board)
		{
			paintColor.sprite = Resources.Load<Sprite>("Icon/WheelIconInstalled");
			paintColor.color = Color.white;
		}
		carlock.gameObject.SetActive(false);
	}

	[ContextMenu("SetChoosed")]
	public void SetChoosed()
	{
		choosedImage.gameObject.SetActive(true);
	}

	public void SetUnChoosed()
	{
		choosedImage.gameObject.SetActive(false);
	}
}
