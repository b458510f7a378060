// The garage's shop part: message window, special offers, items tip, ad, rate and more-games buttons, and the shop and
// first-purchase prefabs.
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

namespace Host
{
    public static partial class GameScenes
    {
        /// <summary>
        /// Builds the garage's shop parts as separate root objects: the message window, special
        /// offers, lottery tip, special panel, ad offers, remove-ads, rate and more-games.
        /// </summary>
        static partial void GarageShop()
        {
            var info = Part<InfoWindowsCtrl>("InfoWindows", null);
            info.window = Part("Window", info.transform);
            // The window starts hidden, while its root InfoWindowsCtrl stays active.
            info.window.SetActive(false);
            info.infoText = Part<Text>("Info", info.window.transform);
            // Ok and Yes both call OnYes. Ok is kept as a GameObject, and Yes and No sit together
            // under YesNo.
            info.okButton = Click("Ok", info.window.transform, info.OnYes).gameObject;
            info.yesNoButtons = Part("YesNo", info.window.transform);
            Click("Yes", info.yesNoButtons.transform, info.OnYes);
            Click("No", info.yesNoButtons.transform, info.OnNo);

            var offer = Part<SpecialOfferScroll>("SpecialOfferScroll", null);
            // The timer is a button that opens the special offer items. Its showing-time Text is a
            // child of the button.
            offer.specialTimerRoot = Click("Timer", offer.transform, offer.showSpecialOfferItems).gameObject;
            offer.showingTimeRemains.Add(Part<Text>("ShowingTime", offer.specialTimerRoot.transform));
            offer.waitingTimeRemain = Part<Text>("WaitingTime", offer.transform);
            offer.specialItemsPanelRoot = Part("SpecialItems", offer.transform);
            offer.specialItemsPanelRoot.AddComponent<UITween>().tweenId = "SpecialOfferItems";
            Click("Close", offer.specialItemsPanelRoot.transform, offer.hideSpecialOfferItems);
            offer.unlockPanel = UnlockPanel("UnlockPanel", offer.specialItemsPanelRoot.transform);
            // This builds two layouts. Layout1 has one icon and info (i = 0). Layout2 has two,
            // plus a single connector, Plus1, made only when i is 1.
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
                // The layouts are added in count order, so layouts[0] holds one item and
                // layouts[1] holds two.
                offer.layouts.Add(layout);
            }

            var lottery = Part<LotteryReward>("LotteryReward", null);
            lottery.itemsTipW = ItemsTip<ItemsTipW>("ItemsTip", lottery.transform);
            // The items tip starts hidden.
            lottery.itemsTipW.gameObject.SetActive(false);

            var special = Part<UITween>("SpecialPanel", null);
            special.tweenId = "SpecialPanel";
            var offerButton = Part<SpecialOfferButton>("SpecialOfferButton", special.transform);
            offerButton.key = "specialoffer1_4.99";
            // The offer button's purchase key and coin amount are set here, and clicking it calls
            // ClickBuy.
            offerButton.AddCoin = 20000;
            offerButton.gameObject.AddComponent<Button>().onClick.AddListener(offerButton.ClickBuy);

            var adOffer = Part<WatchAdUnLock>("WatchAdUnLock", null);
            adOffer.gameObject.AddComponent<UITween>().tweenId = "WatchAdUnLock";
            adOffer.body = Part("Body", adOffer.transform).transform;
            adOffer.info = Part<Text>("Info", adOffer.body);
            adOffer.itembuyText = Part<Text>("ItemBuy", adOffer.body);
            Click("Buy", adOffer.body, adOffer.OnBuy);
            // The WatchAd button's Image is kept, along with the NoAd and HaveAd sprites below.
            adOffer.buttonimage = Click("WatchAd", adOffer.body, adOffer.OnWatchAd).GetComponent<Image>();
            adOffer.noad = new Sprite { name = "NoAd" };
            adOffer.havead = new Sprite { name = "HaveAd" };
            Click("Close", adOffer.body, adOffer.Close);

            var gain = Part<WatchADGainCoin>("WatchADGainCoin", null);
            gain.animoney = Part("AniMoney", gain.transform);
            gain.animoney.AddComponent<UITween>().tweenId = "animoney";
            gain.animoney.SetActive(false);
            var watch = Part<WatchAdWitchTwoStates_FlyReward>("WatchAd", gain.transform);
            watch.gameObject.AddComponent<Button>().onClick.AddListener(watch.OnClickWatchVideo);
            watch.availableObject = Part("Available", watch.transform);
            watch.noAvailableObject = Part("NoAvailable", watch.transform);
            // When no ad is available, the NoADAvailable component on the same object handles it.
            watch.onNoAvailable.AddListener(watch.gameObject.AddComponent<NoADAvailable>().OnClick);
            // Each reward from the watched video credits 300 through GainCount.
            watch.OnReward.AddListener(() => gain.GainCount(300));

            // The remove-ads button gets only an Image here, with no Button.
            Part<RemoveAdButton>("RemoveAdButton", null).gameObject.AddComponent<Image>();
            var rate = Part<RateUsExample>("RateUs", null);
            rate.gameObject.AddComponent<Button>().onClick.AddListener(rate.Show);
            var more = Part<MoreGameAnimation>("MoreGames", null);
            more.gameObject.AddComponent<MoreGameButton_G>();
            more.hasObject = Part("Has", more.transform);
            more.noObject = Part("No", more.transform);
            // The more-games animation gets a timeDuration of 2, and its Yo animation flips
            // between two placeholder frames.
            more.timeDuration = 2;
            more.yoAnimation = Part<UiAnimation>("Yo", more.hasObject.transform);
            more.yoAnimation.image = more.yoAnimation.gameObject.AddComponent<Image>();
            more.yoAnimation.frames = new[] { new Sprite { name = "Yo1" }, new Sprite { name = "Yo2" } };
        }

        /// <summary>
        /// Registers the shop, composite shops, first-purchase tip and rate-us factories.
        /// </summary>
        static partial void ShopPrefabs()
        {
            // The standalone shop uses the default close, so its Close button calls closeSelf.
            Resources.Register("UIPrefab/" + WidgetName.ShopPanle, () => ShopPanel("ShopPanle", null).gameObject);
            Resources.Register("UIPrefab/" + WidgetName.CompositeShops, () =>
            {
                var composite = Part<CompositieWidget>("CompositeShops", null);
                var shop = ShopPanel("ShopPanle", composite.transform);
                shop.widgetName = WidgetName.ShopPanle;
                var first = Part<FirstPurchaseW>("FirstPurchasePanel", composite.transform);
                first.widgetName = WidgetName.FirstPurchasePanel;
                first.parentCompositieWidget = composite;
                // Tabs are added shop first, then first purchase.
                composite.tabWidgets.Add(shop);
                composite.tabWidgets.Add(first);
                Click("Close", composite.transform, () => WidgetManager.Instance.Pop(true));
                // Each tab button switches the composite. The first-purchase tab sits on the
                // composite, and the Shop tab sits inside the first-purchase panel.
                ShopsTab("FirstPurchaseTab", composite.transform, WidgetName.FirstPurchasePanel);
                ShopsTab("Shop", first.transform, WidgetName.ShopPanle);
                return composite.gameObject;
            });
            Resources.Register("UIPrefab/FirstPuechaseTipPanel", () => ItemsTip<FirstPurchaseTipW>("FirstPuechaseTipPanel", null).gameObject);
            Resources.Register("RateUsCanvas", () =>
            {
                var rateUs = Part<RateUsManager>("RateUsCanvas", null);
                rateUs.rateUrl = "market://search?q=pub:ZallalinGames";
                Click("Rate", rateUs.transform, rateUs.OnRate);
                Click("Later", rateUs.transform, rateUs.OnLater);
                Click("Never", rateUs.transform, rateUs.OnNever);
                return rateUs.gameObject;
            });
        }

        /// <summary>
        /// The shop: a cash button per "cash" shop record, with its texts, hot mark and icon, the one-time remove-ads
        /// product, and a close button (by default it pops the shop off the widget stack).
        /// </summary>
        static ShopPanel ShopPanel(string name, Transform parent, UnityEngine.Events.UnityAction close = null)
        {
            // The number of cash buttons follows the length of cashIcon, which is six, named Cash1
            // to Cash6. The sprite slots themselves stay null.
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
            var removeAds = Part<USDBuyButton>("RemoveAds", shop.transform);
            removeAds.buyKey = "removead_2.99";
            removeAds.id = "RemoveAds";
            removeAds.buyButton = removeAds.gameObject.AddComponent<Button>();
            // Without a close argument the shop closes itself. The top bar passes top.OnPanelBack
            // instead.
            Click("Close", shop.transform, close ?? shop.closeSelf);
            return shop;
        }

        /// <summary>A tab button of the shops on the widget stack: shows the tab named tab.</summary>
        static void ShopsTab(string name, Transform parent, WidgetName tab)
        {
            // The composite is looked up and cast only when the button is clicked, not while the
            // button is being built.
            Click(name, parent, () => ((CompositieWidget)WidgetManager.Instance.GetWidget(WidgetName.CompositeShops)).ShowTab(tab));
        }

        static T ItemsTip<T>(string name, Transform parent) where T : ItemsTipW
        {
            var tip = Part<T>(name, parent);
            // A tip has one item icon, and Ok hides it.
            tip.itemIcons.Add(Part<Image>("Icon", tip.transform));
            Click("Ok", tip.transform, tip.Hide);
            return tip;
        }
    }
}
