/*
 * Shop widget that fills its cash buttons from shop records whose keys contain "cash". Awake first
 * gathers the BuyCashButton components under cashPanel, then pairs the i-th button with the i-th
 * cash record and the i-th icon sprite, so buttons, records and sprites must line up by index.
 */
using milaTor.Widget;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : Widget
{
    public BuyCashButton[] cashButton;
    public Sprite[] cashIcon;
    public GameObject cashPanel;

    protected override void Awake()
    {
        searchItems();
        FreshDate();
    }

    private void OnDestroy()
    {
        DestroyWidget();
    }

    public void closeSelf()
    {
        // Pops the widget stack only when it holds at least one entry; on an empty stack closing
        // does nothing.
        if (WidgetManager.Instance.nowStackSize >= 1)
        {
            WidgetManager.Instance.Pop(true);
        }
    }

    public void FreshDate()
    {
        List<GDEShopData> cashList = new List<GDEShopData>();
        List<string> keys = GDEDataExtensions.GetKeysList<GDEShopData>();
        foreach (var item in keys)
        {
            GDEShopData data;
            GDEDataExtensions.TryGetCustom<GDEShopData>(item, out data);
            if (item.Contains("cash"))
            {
                cashList.Add(data);
            }
        }

        for (int i = 0; i < cashButton.Length; i++)
        {
            cashButton[i].FillInfo(cashList[i]);
            cashButton[i].GetComponent<Image>().sprite = cashIcon[i];
            // Resizes each button to its new sprite's pixel size.
            cashButton[i].GetComponent<Image>().SetNativeSize();
        }

    }

    public void OnCashButtonClick()
    {
    }

    public void OnDiamondButtonClick()
    {
    }

    public void OnTokenButtonClick()
    {

    }

    [ContextMenu("searchItems")]
    public void searchItems()
    {
        // Button order follows the hierarchy order under cashPanel, which sets which record and
        // sprite each button gets.
        cashButton = cashPanel.GetComponentsInChildren<BuyCashButton>();
    }

}
