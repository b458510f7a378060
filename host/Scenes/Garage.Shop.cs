// The garage's shop part: message window, special offers, items tip, and the shop and first-purchase prefabs.
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

namespace Host
{
    public static partial class GameScenes
    {
        static partial void GarageShop()
        {
            var info = Part<InfoWindowsCtrl>("InfoWindows", null);
            info.window = Part("Window", info.transform);
            info.window.SetActive(false);
            info.infoText = Part<Text>("Info", info.window.transform);
            info.okButton = Click("Ok", info.window.transform, info.OnYes).gameObject;
            info.yesNoButtons = Part("YesNo", info.window.transform);
            Click("Yes", info.yesNoButtons.transform, info.OnYes);
            Click("No", info.yesNoButtons.transform, info.OnNo);

            var offer = Part<SpecialOfferScroll>("SpecialOfferScroll", null);
            offer.specialTimerRoot = Click("Timer", offer.transform, offer.showSpecialOfferItems).gameObject;
            offer.showingTimeRemains.Add(Part<Text>("ShowingTime", offer.specialTimerRoot.transform));
            offer.waitingTimeRemain = Part<Text>("WaitingTime", offer.transform);
            offer.specialItemsPanelRoot = Part("SpecialItems", offer.transform);
            offer.specialItemsPanelRoot.AddComponent<UITween>().tweenId = "SpecialOfferItems";
            Click("Close", offer.specialItemsPanelRoot.transform, offer.hideSpecialOfferItems);
            offer.unlockPanel = UnlockPanel("UnlockPanel", offer.specialItemsPanelRoot.transform);
            for (int count = 1; count <= 2; count++)
            {
                var layout = new SpecialOfferItemsLayout { layoutRoot = Part("Layout" + count, offer.specialItemsPanelRoot.transform) };
                for (int i = 0; i < count; i++)
                {
                    var icon = Part<Image>("Icon" + i, layout.layoutRoot.transform).gameObject.AddComponent<ImageSpriteSizeSetter>();
                    layout.iconImages.Add(icon);
                    layout.itemInfoTexts.Add(Part<Text>("Info" + i, layout.layoutRoot.transform));
                    if (i > 0) layout.itemConnectors.Add(Part("Plus" + i, layout.layoutRoot.transform));
                }
                layout.oldPriceText = Part<Text>("OldPrice", layout.layoutRoot.transform);
                layout.offerInfoValueText = Part<Text>("Off", layout.layoutRoot.transform);
                offer.layouts.Add(layout);
            }

            var lottery = Part<LotteryReward>("LotteryReward", null);
            lottery.itemsTipW = ItemsTip<ItemsTipW>("ItemsTip", lottery.transform);
            lottery.itemsTipW.gameObject.SetActive(false);
        }

        static partial void ShopPrefabs()
        {
            Resources.Register("UIPrefab/" + WidgetName.ShopPanle, () => ShopPanel("ShopPanle", null).gameObject);
            Resources.Register("UIPrefab/" + WidgetName.CompositeShops, () =>
            {
                var composite = Part<CompositieWidget>("CompositeShops", null);
                var shop = ShopPanel("ShopPanle", composite.transform);
                shop.widgetName = WidgetName.ShopPanle;
                var first = Part<FirstPurchaseW>("FirstPurchasePanel", composite.transform);
                first.widgetName = WidgetName.FirstPurchasePanel;
                first.parentCompositieWidget = composite;
                composite.tabWidgets.Add(shop);
                composite.tabWidgets.Add(first);
                Click("Close", composite.transform, () => WidgetManager.Instance.Pop(true));
                return composite.gameObject;
            });
            Resources.Register("UIPrefab/FirstPuechaseTipPanel", () => ItemsTip<FirstPurchaseTipW>("FirstPuechaseTipPanel", null).gameObject);
            Resources.Register("RateUsCanvas", () =>
            {
                var rateUs = Part<RateUsManager>("RateUsCanvas", null);
                Click("Rate", rateUs.transform, rateUs.OnRate);
                Click("Later", rateUs.transform, rateUs.OnLater);
                Click("Never", rateUs.transform, rateUs.OnNever);
                return rateUs.gameObject;
            });
        }

        /// <summary>The shop: a cash button per "cash" shop record, with its texts, hot mark and icon.</summary>
        static ShopPanel ShopPanel(string name, Transform parent)
        {
            var shop = Part<ShopPanel>(name, parent);
            shop.cashPanel = Part("Cash", shop.transform);
            shop.cashIcon = new Sprite[6];
            for (int i = 0; i < shop.cashIcon.Length; i++)
            {
                var button = Part<BuyCashButton>("Cash" + (i + 1), shop.cashPanel.transform);
                button.gameObject.AddComponent<Image>();
                button.clickButton = button.gameObject.AddComponent<Button>();
                button.realMoneyText = Part<Text>("Price", button.transform);
                button.addCoinText = Part<Text>("Amount", button.transform);
                button.hotImage = Part<Image>("Hot", button.transform);
                button.iconImage = Part<Image>("Icon", button.transform);
            }
            Click("Close", shop.transform, shop.closeSelf);
            return shop;
        }

        static T ItemsTip<T>(string name, Transform parent) where T : ItemsTipW
        {
            var tip = Part<T>(name, parent);
            tip.itemIcons.Add(Part<Image>("Icon", tip.transform));
            Click("Ok", tip.transform, tip.Hide);
            return tip;
        }
    }
}
