/*
 * Rereads the user data every frame to keep the cash, gold and key texts in step. The cash button
 * opens the shop on its cash page. The static instance points at the bar from its Awake until that
 * bar is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

/// <summary>
/// The top bar: the player's cash, gold and keys, and the menu buttons beside them.
/// </summary>
public class TopBarW : Widget
{
    public static TopBarW instance;
    public Text cashText;
    public Text goldText;
    public Text tokenKeyText;
    public List<ThreeStateButton> topButtons = new List<ThreeStateButton>();

    protected override void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        // A newer bar may already hold instance, so only the bar that holds it clears it.
        if (instance == this)
        {
            instance = null;
        }
        DestroyWidget();
    }

    void Update()
    {
        GameDataEditor.GDEUserDataData userData = Main.Sington().GetUserData();
        SetText(cashText, userData.money);
        SetText(goldText, userData.gold);
        SetText(tokenKeyText, userData.tokenKey);
    }

    static void SetText(Text text, int value)
    {
        if (text != null)
        {
            text.text = value.ToString();
        }
    }

    public void SetAllUnchoosed()
    {
        ThreeStateButton.SetChoosed(topButtons, false);
    }

    /// <summary>
    /// Opens the shop on its cash page.
    /// </summary>
    public void OnCashClick()
    {
        SetAllUnchoosed();
        // The shop is pushed before GetWidget looks it up; if no ShopPanel comes back, the cash
        // page is skipped.
        WidgetManager.Instance.Push(WidgetName.ShopPanle, true, true, false, false, true);
        ShopPanel shopPanel = WidgetManager.Instance.GetWidget(WidgetName.ShopPanle) as ShopPanel;
        if (shopPanel != null)
        {
            shopPanel.OnCashButtonClick();
        }
    }
}
