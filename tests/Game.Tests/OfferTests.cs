/*
 * Tests the garage's timed special offers, the offer and remove-ads shop items, and the
 * first-purchase gift, on a garage that GarageTest opens. Payments go through SDKManager's test
 * billing. A press without TestPayNextBill(true) records the bill but credits nothing, while a
 * press after it pays out. Time is advanced with Player.Run to move offers between showing and
 * waiting. Restart and scene reloads check what is kept in saved data.
 */
using System.Linq;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class OfferTests : GarageTest
    {
        /// <summary>
        /// Looked up on every use, so after a scene reload it returns the new scene's panel.
        /// </summary>
        SpecialOfferScroll Offers { get { return Object.FindObjectOfType<SpecialOfferScroll>(); } }

        [Fact]
        public void OffersTakeTurnsShowingAndWaitingByTheirTimes()
        {
            var offers = Offers;
            Assert.True(offers.specialTimerRoot.activeSelf);
            Assert.Equal("specialOffer1", offers.currentOffsetData.Key);
            Assert.Equal("$ 4.99", offers.unlockPanel.dollarPrice.text);
            // The first offer is laid out in layouts[1].
            Assert.Equal(new[] { "20000 Cash", "100 Gold" }, offers.layouts[1].itemInfoTexts.Select(t => t.text));
            Assert.Equal(new[] { "$ 6.98", "29% OFF" }, new[] { offers.layouts[1].oldPriceText.text, offers.layouts[1].offerInfoValueText.text });
            Assert.True(offers.layouts[1].layoutRoot.activeSelf);

            // After 1805 seconds offer 1 has ended and offer 2 is waiting just under ten minutes.
            // After another 600 seconds offer 2 shows in layouts[0].
            Player.Run(1805, 5);
            Assert.False(offers.specialTimerRoot.activeSelf);
            Assert.Equal("specialOffer2", offers.currentOffsetData.Key);
            Assert.StartsWith("09:5", offers.waitingTimeRemain.text);

            Player.Run(600, 5);
            Assert.True(offers.specialTimerRoot.activeSelf);
            Assert.True(offers.layouts[0].layoutRoot.activeSelf);
            Assert.False(offers.layouts[1].layoutRoot.activeSelf);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ABoughtOfferGivesItsItemsAndASoldOutOfferIsNotShownAgain()
        {
            var offers = Offers;
            Click(offers, "Timer");
            Assert.True(offers.specialItemsPanelRoot.activeSelf);

            // An unpaid bill is still recorded, but the money stays at 5000.
            Click(offers.unlockPanel, "Types/Dollar");
            Assert.Equal("specialoffer1_4.99", SDKManager.Instance().BilledItems.Last());
            Assert.Equal(5000, User.money);

            SDKManager.Instance().TestPayNextBill(true);
            Click(offers.unlockPanel, "Types/Dollar");

            // The paid offer adds 20000 cash and 100 gold, and moves on to offer 2.
            Assert.Equal(25000, User.money);
            Assert.Equal(120, User.gold);
            Assert.False(offers.specialTimerRoot.activeSelf);
            Assert.Equal("specialOffer2", offers.currentOffsetData.Key);
            // Offer 1's stock is now 0, so over 5410 more seconds the scroll keeps offer 2 and
            // never goes back.
            Assert.Equal(0, "specialOfferUnlockItem2".TryGetCustom<GDEUnLockItemData>().goodCount);
            Player.Run(3600 + 1800 + 10, 10);
            Assert.Equal("specialOffer2", offers.currentOffsetData.Key);
            Assert.Empty(Errors);
        }

        [Fact]
        public void WhenEveryOfferIsSoldOutNoneIsShownNowOrAfterALoad()
        {
            var offers = Offers;
            Click(offers, "Timer");
            SDKManager.Instance().TestPayNextBill(true);
            Click(offers.unlockPanel, "Types/Dollar");
            // Waits past offer 2's waiting time, so it can be bought next.
            Player.Run(3610, 10);
            Assert.True(offers.specialTimerRoot.activeSelf);

            Click(offers, "Timer");
            SDKManager.Instance().TestPayNextBill(true);
            Click(offers.unlockPanel, "Types/Dollar");

            // Once both offers are bought, nothing shows. This holds after reloading the garage
            // and 2000 seconds more.
            Assert.Equal(13, User.tokenKey);
            Assert.False(offers.specialTimerRoot.activeSelf);
            Assert.False(offers.specialItemsPanelRoot.activeSelf);
            SceneManager.LoadScene("Garage");
            Player.Run(2000, 10);
            Assert.False(Offers.specialTimerRoot.activeSelf);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ASpecialOfferButtonCreditsItsCoinsOnlyWhenPaid()
        {
            var panel = GameObject.Find("SpecialPanel");

            // Unpaid, the money stays at 5000. Paid, it rises by 20000, and the panel hides within
            // half a second.
            Click(panel.transform, "SpecialOfferButton");
            Assert.Equal(5000, User.money);
            SDKManager.Instance().TestPayNextBill(true);
            Click(panel.transform, "SpecialOfferButton");
            Player.Run(0.5f);

            Assert.Equal(25000, User.money);
            Assert.False(panel.activeSelf);
        }

        [Fact]
        public void TheRemoveAdsProductOfTheShopIsPaidOnceAndIsGoneAfterARestart()
        {
            var shop = Object.FindObjectOfType<TopPanel>().shopPanel;

            // The unpaid press leaves interstitial ads on. The paid press bills the item, turns
            // them off and removes the button.
            Click(shop, "RemoveAds");
            Assert.True(SDKManager.Instance().isAdmobInterstitialOpen);
            SDKManager.Instance().TestPayNextBill(true);
            Click(shop, "RemoveAds");

            Assert.Equal("removead_2.99", SDKManager.Instance().BilledItems.Last());
            Assert.False(SDKManager.Instance().isAdmobInterstitialOpen);
            Assert.Null(shop.transform.Find("RemoveAds"));
            Restart();
            // After Restart the scenes are registered again, and two frames let the garage build
            // its shop before the check.
            Host.GameScenes.Register();
            SceneManager.LoadScene("Garage");
            Player.Step();
            Player.Step();
            Assert.Null(Object.FindObjectOfType<TopPanel>().shopPanel.transform.Find("RemoveAds"));
        }

        [Fact]
        public void AFirstOfferBoughtWithDollarsBringsTheGiftOnceBackInTheGarageAndACarBoughtWithCashDoesNot()
        {
            User.money = 30000;
            // A car bought with cash must not bring up the first-purchase tip on the next garage
            // load.
            Click(garage, "CarButton_car2");
            Click(garage.carUnlockPanel, "Types/Coin");
            Assert.True(garage.cars[1].isunlock);
            SceneManager.LoadScene("Garage");
            Player.Run(2);
            Assert.Null(Object.FindObjectOfType<FirstPurchaseTipW>());

            Click(Offers, "Timer");
            SDKManager.Instance().TestPayNextBill(true);
            Click(Offers.unlockPanel, "Types/Dollar");
            SceneManager.LoadScene("Garage");
            Player.Run(2);

            // The dollar offer's gift is credited once on the garage reload: cash, car 3 unlocked
            // with its lock hidden. Money stays at 100000 after Restart, with no tip.
            Assert.Equal(100000, User.money);
            Assert.True(Garage.garage.cars[2].isunlock);
            Assert.False(Child(Garage.garage, "CarButton_car3/Lock").activeSelf);
            WidgetManager.Instance.Push(WidgetName.CompositeShops, WidgetName.ShopPanle, true);
            var shops = (CompositieWidget)WidgetManager.Instance.GetWidget(WidgetName.CompositeShops);
            // The first-purchase tab hides the shop panel, and its Shop button shows it again.
            Click(shops, "FirstPurchaseTab");
            Assert.False(Child(shops, "ShopPanle").activeSelf);
            Click(shops, "FirstPurchasePanel/Shop");
            Assert.True(Child(shops, "ShopPanle").activeSelf);
            Restart();
            Host.GameScenes.Register();
            SceneManager.LoadScene("Garage");
            Player.Run(2);
            Assert.Equal(100000, User.money);
            Assert.Null(Object.FindObjectOfType<FirstPurchaseTipW>());
            Assert.Empty(Errors);
        }
    }
}
