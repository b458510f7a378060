/*
 * An unlock popup that offers either a purchase or a rewarded ad, and reports the result by
 * SendMessage to messTarget. AddInfo opens it through UITween and sets its texts and callback
 * names. OnBuy sends buyFunction at once, while OnWatchAd starts an ad whose completion sends
 * watchadFunction, and both paths then close the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

public class WatchAdUnLock : SDKComponent {

	public Text info;
	public Transform body;

	public GameObject messTarget;
	public string buyFunction;

	public string watchadFunction;

	public Text itembuyText ;

	public Image buttonimage;
	public Sprite noad;
	public Sprite havead;

	public void OnBuy(){
		messTarget.SendMessage (buyFunction);
		Close ();
	}

	void Update(){
		// Swaps the button sprite every frame to show whether an ad is ready.
		if (SDKManager.Instance ().IsRewardAdReady ()) {
			buttonimage.sprite = havead;
		} else {
			buttonimage.sprite = noad;
		}
	
	}


	public void OnWatchAd(){

		// An empty watchadFunction turns the ad button into a no-op. When no ad is ready, an info
		// window is shown instead.
		if (watchadFunction != string.Empty) {
			if (SDKManager.Instance ().IsRewardAdReady ()) {
				SDKManager.Instance ().WatchRewardAd (this);
			} else {
				InfoWindowsCtrl.AddInfo (this.gameObject, "No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.");
			}
		}

	}

	public override void OnRewardAdCompleted(){
		messTarget.SendMessage (watchadFunction);
		Close ();
	}



	public void Close(){
		this.GetComponent<milaTor.Widget.UITween>().HideAllThisName();
	}

	public void Open(){
		this.GetComponent<milaTor.Widget.UITween>().ShowAllThisName();
	}

	/// <summary>
	/// The parameters share names with the fields, so this. is used where both are meant.
	/// </summary>
	public void AddInfo(GameObject target,string info,string itemtext = "",string  buyFunction="",string watchadFunction=""){
		Open ();
		this.info.text = info;
		itembuyText.text = itemtext;
		this.messTarget = target;
		this.buyFunction = buyFunction;
		this.watchadFunction = watchadFunction;
	}
}
