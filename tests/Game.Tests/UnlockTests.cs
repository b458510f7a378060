/*
 * Checks the garage's car unlock panel. The tests cover which payment groups it shows for each
 * unlock type; paying with coin, gold or token key; the not-enough-money window and its shop
 * offer; dollar billing; ad unlocks; and the gift offer. OfferCar2 sets car2's unlock type, one
 * price in every currency, and one balance for every currency, then selects car2. Tests then click
 * panel buttons by path and read user balances, GDE data and SDKManager test hooks. Restart
 * reloads the garage to check that an unlock was saved.
 */
using System.Linq;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UnlockTests : GarageTest
    {
        /// <summary>
        /// Returns the activeInHierarchy state of the six groups in a fixed order: coin, watch,
        /// dollar, gift, gold, token key. It reads the mask roots when masks is true and the plain
        /// roots otherwise. activeInHierarchy counts a group under an inactive parent as hidden.
        /// </summary>
        static bool[] Groups(UnlockTypePanel panel, bool masks)
        {
            var roots = masks
                ? new[] { panel.coinUnlockMaskRoot, panel.watchUnlockMaskRoot, panel.dollarUnlockMaskRoot, panel.giftUnlockMaskRoot, panel.goldUnlockMaskRoot, panel.tokenKeyUnlockMaskRoot }
                : new[] { panel.coinUnlockRoot, panel.watchUnlockRoot, panel.dollarUnlockRoot, panel.giftUnlockRoot, panel.goldUnlockRoot, panel.tokenKeyUnlockRoot };
            return roots.Select(g => g.activeInHierarchy).ToArray();
        }

        [Theory]
        [InlineData("Coin", true, "100000")]
        [InlineData("CoinAndDollar", true, "101000")]
        [InlineData("WatchAdAndDollar", true, "011000")]
        [InlineData("GoldAndWatchAd", true, "010010")]
        [InlineData("Gift", true, "000100")]
        [InlineData("TokenKey", true, "000001")]
        [InlineData("", true, "111111")]
        [InlineData("CoinAndDollar", false, "101000")]
        public void ThePanelShowsTheWaysToPayThatTheUnlockTypeAllows(string unlockType, bool locked, string shown)
        {
            var panel = garage.carUnlockPanel;
            // car2 is selected first so the panel is bound to it before its type is set.
            Click(garage, "CarButton_car2");

            panel.SetUnlockType(unlockType, locked);

            // A locked car shows the plain roots and an unlocked car shows the mask roots. The
            // other set must be entirely hidden, and new bool[6] is six false values.
            Assert.Equal(shown.Select(c => c == '1'), Groups(panel, !locked));
            Assert.Equal(new bool[6], Groups(panel, locked));
        }

        /// <summary>Makes car2 cost price in the given money, selects it and gives the player that balance.</summary>
        GDECarData OfferCar2(string unlockType, int price, int balance)
        {
            // cars[1] is the car behind the "CarButton_car2" button.
            var car = garage.cars[1];
            car.unLockItem.unlockType = unlockType.TryGetCustom<GDEUnlockTypeData>();
            // Every currency gets the same price, so whichever way is clicked costs exactly price.
            car.unLockItem.coin = car.unLockItem.gold = car.unLockItem.tokenKey = price;
            User.money = User.gold = User.tokenKey = balance;
            Click(garage, "CarButton_car2");
            return car;
        }

        [Theory]
        [InlineData("Coin")]
        [InlineData("Gold")]
        [InlineData("TokenKey")]
        public void PayingForALockedCarUnlocksItTakesThePriceOnceAndSellsTheStock(string way)
        {
            var car = OfferCar2(way, 30, 50);

            // The button path is "Types/" plus the way name, for example "Types/Gold".
            Click(garage.carUnlockPanel, "Types/" + way);

            Assert.True(car.isunlock);
            // Only the currency used drops from 50 to 20, and the others stay at 50. For example,
            // Gold gives money 50, gold 20 and tokenKey 50.
            Assert.Equal(new[] { 20, 20, 20 }.Zip(new[] { way == "Coin", way == "Gold", way == "TokenKey" }, (paid, used) => used ? paid : 50),
                new[] { User.money, User.gold, User.tokenKey });
            Assert.False(Child(garage, "CarButton_car2/Lock").activeSelf);
            // The Lock child of the car button hides, and the panel's mask root shows.
            Assert.True(garage.carUnlockPanel.unlockTypeMaskRoot.activeSelf);
            // Restart checks that the unlock and the sold-out stock count were saved, not just
            // held in memory.
            Restart();
            Assert.True("car2".TryGetCustom<GDECarData>().isunlock);
            Assert.Equal(0, "carUnlock2".TryGetCustom<GDEUnLockItemData>().goodCount);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData("Coin", "Not enough cash!\nDo you want to buy some?")]
        [InlineData("Gold", "Not enough diamond!\nDo you want to buy some?")]
        [InlineData("TokenKey", "Not enough diamond!\nDo you want to buy some?")]
        public void WithTooLittleMoneyTheCarStaysLockedAndTheWindowSaysWhatIsShort(string way, string message)
        {
            // A balance of 29 against a price of 30 is one short in every currency.
            var car = OfferCar2(way, 30, 29);

            Click(garage.carUnlockPanel, "Types/" + way);
            // One frame lets the info window appear before its text is read.
            Player.Step();

            Assert.False(car.isunlock);
            Assert.Equal(new[] { 29, 29, 29 }, new[] { User.money, User.gold, User.tokenKey });
            // Nothing is deducted and the stock count stays at 1.
            Assert.Equal(1, car.unLockItem.goodCount);
            // Coin reports cash, while gold and token key both report diamond.
            Assert.Equal(message, InfoShown());
        }

        [Fact]
        public void ShortCashOffersTheShopAndYesOpensIt()
        {
            OfferCar2("Coin", 30, 29);
            Click(garage.carUnlockPanel, "Types/Coin");
            Player.Step();

            // The Yes button of the info window opens the composite shops on the shop tab, not the
            // first-purchase tab.
            Click(Object.FindObjectOfType<InfoWindowsCtrl>(), "Window/YesNo/Yes");

            var shops = WidgetManager.Instance.GetWidget(WidgetName.CompositeShops) as CompositieWidget;
            Assert.NotNull(shops);
            Assert.True(shops.tabWidgets.Single(t => t.widgetName == WidgetName.ShopPanle).gameObject.activeSelf);
            Assert.False(shops.tabWidgets.Single(t => t.widgetName == WidgetName.FirstPurchasePanel).gameObject.activeSelf);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ADollarUnlockIsBilledAndOnlyAPaidBillUnlocks()
        {
            // The balance of 0 does not matter here, because the dollar way bills through the SDK
            // rather than spending game money.
            var car = OfferCar2("CoinAndDollar", 30000, 0);

            // An unpaid bill records "car2_1.99" and leaves the car locked.
            Click(garage.carUnlockPanel, "Types/Dollar");
            Assert.False(car.isunlock);
            Assert.Equal("car2_1.99", SDKManager.Instance().BilledItems.Last());

            // Only after the next bill is set to pay does a second click unlock the car and sell
            // the stock.
            SDKManager.Instance().TestPayNextBill(true);
            Click(garage.carUnlockPanel, "Types/Dollar");
            Assert.True(car.isunlock);
            Assert.Equal(0, car.unLockItem.goodCount);
            Assert.Empty(Errors);
        }

        [Fact]
        public void AnAdUnlocksOnlyWhenOneIsReadyAndWatched()
        {
            var car = OfferCar2("WatchAd", 0, 0);

            // With no reward ad ready, the click only shows the no-ad message.
            Click(garage.carUnlockPanel, "Types/WatchAd");
            Player.Step();
            Assert.False(car.isunlock);
            Assert.Equal("No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.", InfoShown());

            SDKManager.Instance().TestSetRewardAdReady(true);
            Click(garage.carUnlockPanel, "Types/WatchAd");
            // The ready flag is switched back off right after the click, so it does not stay on
            // for whatever runs next.
            SDKManager.Instance().TestSetRewardAdReady(false);
            Assert.True(car.isunlock);
            Assert.Empty(Errors);
        }

        [Fact]
        public void AGiftCarOpensTheFirstPurchaseOffer()
        {
            // car3 is used here. The gift way opens the first-purchase offer and leaves the car
            // locked.
            Click(garage, "CarButton_car3");

            Click(garage.carUnlockPanel, "Types/Gift");

            var shops = (CompositieWidget)WidgetManager.Instance.GetWidget(WidgetName.CompositeShops);
            Assert.True(shops.tabWidgets.Single(t => t.widgetName == WidgetName.FirstPurchasePanel).gameObject.activeSelf);
            Assert.False(garage.cars[2].isunlock);
            Assert.Empty(Errors);
        }
    }
}
