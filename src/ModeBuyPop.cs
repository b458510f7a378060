/*
 * Shows one purchase popup that offers both a cash buy and a real-money buy, and reports the
 * result by SendMessage to an object the caller chooses. AddInfo replaces any open popup with a
 * fresh instance loaded from Resources, puts it under the "FWindow" object and fills in its texts
 * and callback names. OnBuy, or BuySucceeded after billing, then messages the target and destroys
 * the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

public class ModeBuyPop : SDKComponent {

	static ModeBuyPop sington;//单例

	public Text info;
	public Transform body;

	public GameObject messTarget;
	public string buyFunction;

	public Text cashText;

	public string RealMoneyBuyFunction;
	public string realMoneyKey;
	public Text realMoneyText;


	//按钮触发
	public void OnBuy(){
		// buyFunction names a method on messTarget. Plain SendMessage requires a receiver, so
		// Unity logs an error if no component there has that method.
		messTarget.SendMessage (buyFunction);
		Destroy (this.gameObject);
	}

	//真钱购买
	public void OnRealMoneyBuy(){
		SDKManager.Instance().BillItem(this, realMoneyKey);
	}

	public override void BuySucceeded() {
		//始终有效道具功能
		messTarget.SendMessage(RealMoneyBuyFunction);
		Destroy (this.gameObject);
	}

	public void Close(){
		Destroy (this.gameObject);
	}

	public static void AddInfo(GameObject target,string info,string cashText = "",string cashBuyFunction = "",string RealMoneyText = "",string realMomeyKey = "",string RealmoneyBuySucceedFunction = ""){

		// Destroying the previous popup first keeps at most one on screen before sington is
		// pointed at the new one.
		if (sington != null) {
			Destroy(sington.gameObject);
		}
			sington = ((GameObject)Instantiate (Resources.Load ("ModeBuyPop"))).GetComponent<ModeBuyPop> ();

		sington.transform.SetParent (GameObject.Find ("FWindow").transform);
		sington.transform.localScale = Vector3.one;
		// After reparenting, scale and anchored position are reset so the popup sits centred at
		// unit size inside FWindow.
		sington.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;

		sington.messTarget = target;
		sington.info.text = info;
		sington.cashText.text = cashText;
		sington.buyFunction = cashBuyFunction;

		sington.RealMoneyBuyFunction = RealmoneyBuySucceedFunction;
		sington.realMoneyKey = realMomeyKey;
		sington.realMoneyText.text = RealMoneyText;
	}
}
