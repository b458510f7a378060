/*
 * Covers the garage shop from the button clicks down to the saved data. It checks buying paint,
 * wheel and board items, where the price comes off once and the unlock survives a restart. It also
 * covers the not-enough-cash window, the garage badges for each cash and ad state, and the cash
 * shop packs. The tests start from 5000 cash, as the first test's 5000 - price shows. Each menu is
 * opened by clicking its button, and the matching item list is read from the garage.
 */
using System.Linq;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ShopTests : GarageTest
    {
        ItemListCtrl OpenMenu(string menu)
        {
            Click(garage, menu + "Button/" + menu + "Click");
            // Any menu name other than PaintCustom or WheelCustom falls through to the board list.
            return menu == "PaintCustom" ? garage.paintList : menu == "WheelCustom" ? garage.wheelList : garage.boardList;
        }

        [Theory]
        [InlineData("PaintCustom", "car1_paint2", 1000)]
        [InlineData("WheelCustom", "car1_wheel2", 800)]
        [InlineData("BoardCustom", "car1_board2", 800)]
        public void BuyingAnItemWithEnoughCashUnlocksItAndTakesThePriceOnce(string menu, string key, int price)
        {
            // Item 1 starts locked, as the Lock child shows.
            var item = OpenMenu(menu).list[1];
            Assert.True(Child(item.GetComponent<ItemBuyButton>(), "Lock").activeSelf);

            Click(item.GetComponent<ItemBuyButton>(), "");
            // The second click is on an item that is already unlocked. The asserted cash, 5000 -
            // price (for example 4200 for an 800 wheel), shows the price was taken only once.
            Click(item.GetComponent<ItemBuyButton>(), "");

            Assert.Equal(5000 - price, User.money);
            Assert.False(Child(item.GetComponent<ItemBuyButton>(), "Lock").activeSelf);
            // A successful purchase opens no info window.
            Assert.Null(InfoShown());
            // After Restart, the unlock is read back from the game data and the cash from Main.
            // Both must match what was shown before.
            Restart();
            Assert.True(key.TryGetCustom<GDEItemData>().isunlock);
            Assert.Equal(5000 - price, Main.Sington().GetUserData().money);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ABoughtPaintAndWheelGoOnTheCar()
        {
            Click(OpenMenu("PaintCustom").list[1].GetComponent<ItemBuyButton>(), "");
            Click(OpenMenu("WheelCustom").list[1].GetComponent<ItemBuyButton>(), "");
            var bus = Child(garage, "car1").GetComponent<PartyBus>();

            Assert.Equal("car1_paint2", garage.GetNowCar().nowpaint.Key);
            // The colour is only checked after switching to the overview. The asserted colour and
            // wheel texture are those of the bought paint2 and wheel2.
            Click(garage, "OverviewButton/OverviewClick");
            Assert.Equal(new Color(0.9f, 0.1f, 0.1f, 1), bus.body.GetColor("_Color"));
            Assert.Equal("wheel2", bus.wheel.GetTexture("_MainTex").name);
        }

        [Fact]
        public void WithTooLittleCashAnItemStaysLockedAndTheWindowOffersTheShop()
        {
            // Takes 4600 and leaves 400, which is too little for paint item 2.
            Main.PayMoeny(4600, false, false, false);
            var bus = Child(garage, "car1").GetComponent<PartyBus>();
            var item = OpenMenu("PaintCustom").list[2].GetComponent<ItemBuyButton>();

            Click(item, "");
            Player.Step();

            Assert.Equal(400, User.money);
            // The failed buy leaves the item locked, keeps paint1 selected and keeps its blue
            // colour on the body.
            Assert.False(item.data.isunlock);
            Assert.Equal("car1_paint1", garage.GetNowCar().nowpaint.Key);
            Assert.Equal(new Color(0.1f, 0.4f, 0.9f, 1), bus.body.GetColor("_Color"));
            Assert.Equal("Not enough cash!\nDo you wanna buy some?", InfoShown());
            // Answering No closes the window and opens nothing else.
            Click(Object.FindObjectOfType<InfoWindowsCtrl>(), "Window/YesNo/No");
            Assert.Null(InfoShown());
            Click(item, "");
            Player.Step();
            Click(Object.FindObjectOfType<InfoWindowsCtrl>(), "Window/YesNo/Yes");
            // Answering Yes on a second attempt pushes the shop panel.
            Assert.IsType<ShopPanel>(WidgetManager.Instance.GetWidget(WidgetName.ShopPanle));
            Assert.Null(InfoShown());
            Click(garage, "OverviewButton/OverviewClick");
            // The overview shows a yellow different from paint1's blue. The test only asserts the
            // colour, not which paint produced it.
            Assert.Equal(new Color(1, 0.85f, 0.1f, 1), bus.body.GetColor("_Color"));
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(5000, false, true, true, true, false)]
        [InlineData(900, false, false, true, false, false)]
        [InlineData(100, true, false, false, true, false)]
        [InlineData(40000, false, true, true, true, true)]
        [InlineData(1200, false, false, true, false, false)]
        public void TheGarageBadgesShowWhatTheCashOrAnAdCanUnlock(int money, bool adReady, bool paint, bool tyre, bool upgrade, bool buyCar)
        {
            // Paint item 1 is pre-unlocked, so the paint badge depends on the items after it.
            garage.cars[0].paint_list[1].isunlock = true;
            // Adds the difference from the current cash, so cash ends at exactly the value given
            // in the case. For example, 900 - 5000 adds -4100.
            Main.AdjustMoney(money - User.money, false, false, false);
            // Only the 100-cash case has the reward ad ready. Without it, that case would show no
            // unlock badges at all.
            SDKManager.Instance().TestSetRewardAdReady(adReady);
            Player.Run(0.5f);

            var check = Object.FindObjectOfType<GarageUnlockCheck>();
            // The columns line up as paint, tyre, upgrade and buy car. In the first case, 5000
            // cash with no ad lights everything except buy car, which needs the 40000 case.
            Assert.Equal(new[] { paint, tyre, upgrade, buyCar },
                new[] { check.paintUnlockAvailable, check.tyreUnlockAvailable, check.upgradeAvailable, check.buyCarAvailable }.Select(g => g.activeSelf));
            // The ad flag is cleared again so later tests start with no ad ready.
            SDKManager.Instance().TestSetRewardAdReady(false);
        }

        ShopPanel OpenShop()
        {
            // Pushes the shop panel directly, then steps one frame before reading the widget back.
            WidgetManager.Instance.Push(WidgetName.ShopPanle, true, true, false, false, true);
            Player.Step();
            return (ShopPanel)WidgetManager.Instance.GetWidget(WidgetName.ShopPanle);
        }

        [Fact]
        public void TheShopListsAPackPerCashRecordAndAnUnpaidBillCreditsNothing()
        {
            var top = Object.FindObjectOfType<TopPanel>();
            // The top bar's cash button opens the shop panel in the top bar. Close must hide it
            // before the widget version of the shop is opened.
            top.cashButton.onClick.Invoke();
            Click(top.shopPanel, "Close");
            Player.Run(0.5f);
            Assert.False(top.shopPanel.gameObject.activeSelf);
            var shop = OpenShop();

            Assert.Equal(new[] { "cash1", "cash2", "cash3", "cash4", "cash5", "cash6" }, shop.cashButton.Select(b => b.name));
            // The last pack shows a cash price of "5000" instead of a real-money price. Its reward
            // is 5, while the others pay out cash or gold.
            Assert.Equal(new[] { "$ 0.99", "$ 2.99", "$ 4.99", "$ 9.99", "$ 1.99", "5000" }, shop.cashButton.Select(b => b.realMoneyText.text));
            Assert.Equal(new[] { "5000", "15000", "40000", "100000", "50", "5" }, shop.cashButton.Select(b => b.addCoinText.text));
            Assert.Equal(new[] { false, false, true, false, false, false }, shop.cashButton.Select(b => b.hotImage.gameObject.activeSelf));

            // No paid bill has been set up, so the bill is recorded but nothing is credited.
            shop.cashButton[0].clickButton.onClick.Invoke();

            // The billed item is recorded as the pack name and price joined by an underscore.
            Assert.Equal("cash1_0.99", SDKManager.Instance().BilledItems.Last());
            Assert.Equal(5000, User.money);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(0, 10000, 20, 0.99f)]
        [InlineData(4, 5000, 70, 1.99f)]
        public void APaidPackCreditsItsCashOrGoldAndCountsTheSpending(int button, int money, int gold, float spent)
        {
            var shop = OpenShop();
            float before = Main.Sington().GetAchievementData("Achievement12").nowValue;

            // The next bill is marked paid, so the pack's reward is credited at once.
            SDKManager.Instance().TestPayNextBill(true);
            shop.cashButton[button].clickButton.onClick.Invoke();

            Assert.Equal(money, User.money);
            Assert.Equal(gold, User.gold);
            // Achievement12 grows by the pack's price. The comparison uses 3 decimal places, so
            // float rounding on values like 0.99 does not fail it.
            Assert.Equal(before + spent, Main.Sington().GetAchievementData("Achievement12").nowValue, 3);
        }

        [Fact]
        public void AKeyPackIsBoughtWithCashAndShortCashOffersTheCashShop()
        {
            var keys = OpenShop().cashButton[5];

            // The first key pack costs all 5000 cash.
            keys.clickButton.onClick.Invoke();
            Assert.Equal(0, User.money);
            Assert.Equal(8, User.tokenKey);

            // The second buy finds 0 cash, so the key count stays at 8 and the not-enough-cash
            // window opens.
            keys.clickButton.onClick.Invoke();
            Player.Step();
            Assert.Equal(8, User.tokenKey);
            Assert.Equal("Not enough cash!\nDo you want to buy some?", InfoShown());
            Click(Object.FindObjectOfType<InfoWindowsCtrl>(), "Window/YesNo/Yes");
            // Answering Yes pushes the cash shop onto the one already open, which makes the widget
            // stack size 2.
            Assert.Equal(2, WidgetManager.Instance.nowStackSize);
            Assert.Empty(Errors);
        }
    }
}
