/*
 * Opens the shop panel on release, but only while SDKManager reports the AdMob interstitial as
 * open; otherwise Start greys out the button and presses do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameDataEditor;
using milaTor.Widget;

public class RemoveAdButton : MonoBehaviour , IPointerUpHandler{
	// Use this for initialization
	void Start () {
        if (!SDKManager.Instance().isAdmobInterstitialOpen)
            GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
    }

	public void OnPointerUp(PointerEventData eventData)
	{
		if (SDKManager.Instance().isAdmobInterstitialOpen)
		{
			wSingleton<WidgetManager>.Instance.Push(WidgetName.ShopPanle, true, true, false, false, true);
		}
	}
}
