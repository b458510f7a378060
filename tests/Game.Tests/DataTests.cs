/*
 * Checks the user record kept by the Main singleton: starting balances, earning and paying in
 * three currencies, item sales, the chosen mode and star totals. Most checks are read back after
 * Restart, which quits and reopens the player on the same PlayerPrefs folder. User fetches the
 * record anew on each read, so values read after a restart come from the reloaded store. The tests
 * rely on starting balances of 5000 money, 20 gold and 3 token keys.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DataTests : GameTest
    {
        static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }

        [Fact]
        public void MainLoadsTheStoreAndHandsOutItsRecords()
        {
            var main = Main.Sington();

            Assert.Same(main, Object.FindObjectOfType<Main>());
            Assert.Equal(5000, main.GetUserData().money);
            Assert.Equal("Mode_ForkliftLevel", main.GetUserData().nowMode);
            Assert.Equal("Forklift_Level2", main.GetNowModeLevelData(2).Key);
            Assert.Equal("cashPackUnlock1", main.GetShopData("cash1").unLockItem.Key);
            Assert.Equal(4, main.GetAchievementData("Achievement1").stage_list.Count);
            Assert.Empty(Errors);
        }

        [Fact]
        public void EarningsAndPaymentsInEachCurrencySurviveARestart()
        {
            // Money goes 5000 + 1000 - 2500 = 3500. Paying 5 with the gold flag leaves 20 - 5 = 15
            // gold, and earning 2 with the token flag gives 3 + 2 = 5 token keys.
            Main.EarnMoney(1000);
            Main.Sington().SpendCash(2500);
            Assert.True(Main.PayMoeny(5, false, true, false));
            Main.EarnMoney(2, false, false, true);

            Restart();
            Assert.Equal(3500, User.money);
            Assert.Equal(15, User.gold);
            Assert.Equal(5, User.tokenKey);
            Assert.Empty(Errors);
        }

        /// <summary>
        /// Each row asks for one more than the balance in its currency: 5001 against 5000 money, 21
        /// against 20 gold, and 4 against 3 token keys. The restart then shows that the refusal
        /// saved no change.
        /// </summary>
        [Theory]
        [InlineData(5001, false, false)]
        [InlineData(21, true, false)]
        [InlineData(4, false, true)]
        public void ASpendTheBalanceDoesNotCoverIsRefusedAndChangesNothing(int price, bool gold, bool tokenKey)
        {
            Assert.False(Main.CheckEnoughtMoney(price, gold, tokenKey));
            Assert.False(Main.PayMoeny(price, true, gold, tokenKey));

            Restart();
            Assert.Equal(new[] { 5000, 20, 3 }, new[] { User.money, User.gold, User.tokenKey });
        }

        /// <summary>
        /// The item costs 5000 coins, 2 gold or 3 token keys, so paying leaves 0 money, 20 - 2 = 18
        /// gold or 3 - 3 = 0 token keys. The assert reads token keys first, then gold, then money.
        /// </summary>
        [Theory]
        [InlineData(false, false, 0)]
        [InlineData(true, false, 18)]
        [InlineData(false, true, 0)]
        public void AnItemIsPaidAtItsPriceInTheChosenCurrency(bool gold, bool tokenKey, int left)
        {
            var item = new GDEUnLockItemData("testItem") { coin = 5000, gold = 2, tokenKey = 3 };

            Assert.True(Main.CheckEnoughtMoney(item, gold, tokenKey));
            Assert.True(Main.PayMoeny(item, false, gold, tokenKey));

            Assert.Equal(left, tokenKey ? User.tokenKey : gold ? User.gold : User.money);
        }

        /// <summary>
        /// After one sale and a restart, carUnlock1 reads -1 and is still available, while
        /// carUnlock2 reads 0 and is not.
        /// </summary>
        [Theory]
        [InlineData("carUnlock1", -1, true)]
        [InlineData("carUnlock2", 0, false)]
        public void SellingCountsStockDownUnlessUnlimited(string key, int countAfter, bool availableAfter)
        {
            Main.SellUnlockItems(key.TryGetCustom<GDEUnLockItemData>());

            Restart();
            var item = key.TryGetCustom<GDEUnLockItemData>();
            Assert.Equal(countAfter, item.goodCount);
            Assert.Equal(availableAfter, Main.CheckUnlockItemsAvailable(item));
        }

        [Fact]
        public void ASaleUsesUpTheFirstPurchaseItemAndASoldOutItemIsNotSoldAgain()
        {
            // Selling removead sets removead_FirstPurchase to 0. A second sale of the sold-out
            // removead leaves it at 0 and logs an error containing "sell out".
            Main.SellUnlockItems("removead".TryGetCustom<GDEUnLockItemData>());
            Assert.Equal(0, "removead_FirstPurchase".TryGetCustom<GDEUnLockItemData>().goodCount);
            Assert.Empty(Errors);

            Main.SellUnlockItems("removead".TryGetCustom<GDEUnLockItemData>());
            Assert.Equal(0, "removead".TryGetCustom<GDEUnLockItemData>().goodCount);
            Assert.Contains(Errors, e => e.Contains("sell out"));
        }

        [Fact]
        public void TheChosenModeIsSavedAndReadBackAfterARestart()
        {
            // The chosen mode type survives the restart, and level 1 of the current mode then
            // resolves to Truck_Level1.
            ModeInfo.GetSington().nowModeType = GDEModeDataDataKeys.Mode_Truck;
            Assert.Equal("Truck", Main.Sington().GetNowModeData().modeName);

            Restart();
            Assert.Equal(GDEModeDataDataKeys.Mode_Truck, ModeInfo.GetSington().nowModeType);
            Assert.Equal("Truck_Level1", Main.Sington().GetNowModeLevelData(1).Key);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheStarCountAddsTheStarsOfTheCurrentModesLevels()
        {
            // Only the current mode's levels are summed: Forklift gives 3 + 1 = 4, and Truck alone
            // gives 2.
            Main.Sington().GetNowModeLevelData("Forklift_Level1").nowStars = 3;
            Main.Sington().GetNowModeLevelData("Forklift_Level2").nowStars = 1;
            Main.Sington().GetNowModeLevelData("Truck_Level1").nowStars = 2;

            Assert.Equal(4, ModeInfo.GetSington().NowStarNumber());
            ModeInfo.GetSington().nowModeType = GDEModeDataDataKeys.Mode_Truck;
            Assert.Equal(2, ModeInfo.GetSington().NowStarNumber());
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(29, true)]
        [InlineData(30, false)]
        public void FreeModeUnlocksAtTheStarTargetAndStaysSo(int stars, bool locked)
        {
            // Stars go to the level keys in order, at most 3 each. With 29, nine levels get 3 and
            // the tenth gets 2; with 30, ten levels get 3; any further levels get 0.
            foreach (var key in GDEDataExtensions.GetKeysList<GDELevelDataData>())
            {
                Main.Sington().GetNowModeLevelData(key).nowStars = Mathf.Min(3, stars);
                stars -= Mathf.Min(3, stars);
            }
            // The lock info gets no target labels and a single current-count label, which shows
            // the total after one frame.
            var info = new GameObject("FreeModeLockInfo").AddComponent<FreeModeLockInfo>();
            info.destStarNumber = new Text[0];
            info.nowStarNumber = new[] { new GameObject("Now").AddComponent<Text>() };
            Player.Step();

            Assert.Equal(locked, info.FreeModelock());
            Assert.Equal(locked ? "29" : "30", info.nowStarNumber[0].text);
            // Emptying the first level before the restart drops the total to 26 or 27, yet the
            // lock result must stay as it was.
            Main.Sington().GetNowModeLevelData(GDEDataExtensions.GetKeysList<GDELevelDataData>()[0]).nowStars = 0;
            Restart();
            Assert.Equal(locked, new GameObject("FreeModeLockInfo").AddComponent<FreeModeLockInfo>().FreeModelock());
        }
    }
}
