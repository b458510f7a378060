/*
 * A purchase button that removes itself once bought. The purchased state is stored in PlayerPrefs
 * under id plus "USDBUY", and Start destroys the object when that value is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class USDBuyButton : SDKComponent {

	[System.Serializable]
	public class WatchAdEvent : UnityEngine.Events.UnityEvent
	{

	}

	public string buyKey ;
	public Button buyButton ;
	public string id = "Name" ;
	public WatchAdEvent OnReward = new WatchAdEvent();
	// Use this for initialization
	void Start () {
		// With the default id, the key is "NameUSDBUY".
		if (PlayerPrefs.GetInt(id + "USDBUY", 0) == 1)
		{
			Destroy (this.gameObject);
		}
		if (buyButton != null)
			buyButton.onClick.AddListener (ClickBuy);
	}

	/// <summary>
	/// Because this is a MonoBehaviour Reset, the editor fills buyButton from this object when the
	/// component is added or reset.
	/// </summary>
	public void Reset ()
	{
		buyButton = GetComponent<Button> ();
	}

	public void ClickBuy ()
	{
		SDKManager.Instance ().BillItem (this, buyKey);
	}

	/// <summary>
	/// Overrides the SDKComponent hook. It runs the reward, records the spend and stores the
	/// purchased flag before the object is destroyed.
	/// </summary>
	public override void BuySucceeded()
	{
		if (OnReward != null) {
			OnReward.Invoke ();
			AchievementManager.GetSington ().StoreValue_SpendRealMoneyNumber (buyKey);
			PlayerPrefs.SetInt (id + "USDBUY", 1) ;
			SDKManager.Instance ().CloseAdMobeInterstitialAllTheTime ();
			SDKManager.Instance ().CloseAdMobeBannerAllTheTime ();

			Destroy (gameObject);
		}
	}
}
