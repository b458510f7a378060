/*
 * Tests the level select shown in the garage scene. ModeSelectTest resets the bill and message
 * state, registers the host's scenes, and records every scene loaded after the garage opens.
 * OpenLevelSelect sets static Garage flags so the garage opens straight onto the level select.
 * Tests change level data through Level(key) before opening it, then check the pages per car,
 * locks and stars, loading a level, claiming completed-level rewards with their stock fallback,
 * the weather icon, swiping between pages and the dollar unlock-all offers.
 */
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Garage scene of the host, opened as the game opens it; records the scenes loaded since.</summary>
    public abstract class ModeSelectTest : GameTest
    {
        /// <summary>
        /// Static, so it gathers loads from every test. OpenGarage clears it once the garage is up,
        /// so each test sees only its own later loads.
        /// </summary>
        protected static readonly List<string> Loaded = new List<string>();

        static ModeSelectTest()
        {
            // Subscribed once in the static constructor, so the handler is not added again for
            // each test instance.
            SceneManager.sceneLoaded += (scene, mode) => Loaded.Add(scene.name);
        }

        protected ModeSelectTest()
        {
            // The next bill fails unless a test pays it, as the unlock-all offers do.
            SDKManager.Instance().TestPayNextBill(false);
            InfoWindowsCtrl.infos.Clear();
            Host.GameScenes.Register();
        }

        protected static void OpenGarage()
        {
            SceneManager.LoadScene("Garage");
            Player.Step();
            // Two frames let the garage load finish before the record is cleared, so that load is
            // not counted.
            Player.Step();
            Loaded.Clear();
        }

        /// <summary>The level select, opened as on coming back from a level.</summary>
        protected static LevelSelect OpenLevelSelect()
        {
            // Both statics are set before the garage loads, so it opens the level select widget
            // rather than the plain garage.
            Garage.initWidgets = true;
            Garage.initWidgetType = WidgetName.LevelSelectPanel;
            OpenGarage();
            Player.Run(2);
            return Object.FindObjectOfType<LevelSelect>();
        }

        protected static GDELevelDataData Level(string key)
        {
            return key.TryGetCustom<GDELevelDataData>();
        }

        /// <summary>Clicks the button of that name (or the first) at or under target, and runs a frame.</summary>
        protected static void Click(Component target, string button = null)
        {
            // The true argument includes inactive buttons. With no name, the first button found at
            // or under target is pressed, and First throws if none matches.
            target.GetComponentsInChildren<Button>(true).First(b => button == null || b.name == button).onClick.Invoke();
            Player.Step();
        }
    }

    public class LevelSelectTests : ModeSelectTest
    {
        [Fact]
        public void TheLevelSelectShowsAPageOfLevelsPerCarWithLocksAndStarsAndTappingACarOpensItsPage()
        {
            // Level 1 gets 2 stars and level 3 is unlocked, while level 2 stays locked. With two
            // levels per page, level 3 is the first icon of the second page.
            Level("Forklift_Level1").nowStars = 2;
            Level("Forklift_Level3").isunlock = true;

            var select = OpenLevelSelect();

            Assert.Equal(new[] { 2, 2, 2 }, select.levelGroups.Select(g => g.items.Count));
            var first = select.levelGroups[0].items;
            Assert.Equal("1", first[0].levelText.text);
            Assert.False(first[0].lockimage.activeSelf);
            Assert.Equal(new[] { true, true, false }, first[0].starImages.Select(s => s.gameObject.activeSelf));
            Assert.True(first[1].lockimage.activeSelf);
            Assert.False(select.levelGroups[1].items[0].islock);
            // The first page's star total reads the two stars set above.
            Assert.Equal("2/18", select.totalStarPropertys[0].valueText.text);
            var points = Object.FindObjectOfType<PagePoint1>();
            Assert.Equal(3, points.points.Count);
            Assert.Same(points.choosePoint, points.points[0].sprite);

            // Selecting the second page turns the pager to page 1, picks car index 1 in the
            // garage, and moves the select marker and the page dot there.
            Click(select.levelGroups[1], "Select");

            Assert.Equal(1, select.pageSelect.nowPage);
            Assert.Equal(1, Garage.garage.nowCar);
            Assert.Equal(new[] { false, true, false }, select.levelGroups.Select(g => g.selectStateItems[0].activeSelf));
            Assert.Same(points.choosePoint, points.points[1].sprite);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ClickingAnUnlockedLevelMakesItTheModesLevelAndLoadsItThroughLoading()
        {
            Level("Forklift_Level2").isunlock = true;
            var select = OpenLevelSelect();

            // The icon is clicked with no button name, so the first button under it is pressed.
            Click(select.levelGroups[0].items[1]);

            // The level loads through the Loading scene before ingame, and the mode's current
            // level becomes 2.
            Assert.Equal(new[] { "Loading", "ingame" }, Loaded);
            Assert.Equal("Forklift_Level2", Main.Sington().GetNowModeData().nowLevelData.Key);
            Assert.Equal(2, Main.Sington().GetModeData(GDEModeDataDataKeys.Mode_ForkliftLevel).nowlevel);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheLevelSelectOpensAfterACareerWin()
        {
            // A story-line level is won by posting MissionComplete. Its LevelSelect win button
            // returns to a level select whose first page lists levels 1 and 2.
            var rule = Levels.Play(GDEModeDataDataKeys.Mode_StoryLine, 1);
            NotificationCenter.DefaultCenter.PostNotification(null, "MissionComplete");
            Player.Run(5);

            Levels.Click(rule.uiCtrl.GetNowModeUI(), "Win/WinOverButton/LevelSelect");
            Player.Run(2);

            var select = Object.FindObjectOfType<LevelSelect>();
            Assert.Equal(new[] { 1, 2 }, select.levelGroups[0].items.Select(icon => icon.level));
            Assert.Empty(Errors);
        }

        [Fact]
        public void ClickingALockedLevelStaysInTheLevelSelect()
        {
            var select = OpenLevelSelect();

            // Level 2 is locked by default, so clicking it loads nothing and the mode's level
            // stays 1.
            Click(select.levelGroups[0].items[1]);

            Assert.Equal("Garage", SceneManager.GetActiveScene().name);
            Assert.Equal(1, Main.Sington().GetNowModeData().nowlevel);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ACompletedLevelsRewardIsPaidOnClaimAndNeverAgain()
        {
            var level = Level("Forklift_Level2");
            level.isunlock = true;
            level.isCompleted = true;
            var select = OpenLevelSelect();
            int money = Main.Sington().GetUserData().money;
            var claim = select.levelReward.claimDialog;
            Assert.True(claim.gameObject.activeSelf);
            // A completed level's reward is offered as soon as the level select opens. This one is
            // 1000 Cash.
            Assert.Equal("1000 Cash", claim.infoText.text);

            Click(claim, "Claim");

            Assert.Equal(money + 1000, Main.Sington().GetUserData().money);
            Assert.False(claim.gameObject.activeSelf);
            // Claiming pays once, closes the dialog and hides that level's reward layout.
            Assert.False(select.levelGroups[0].items[1].itemLayoutRoot.activeSelf);
            // After Restart the same save offers no claim and the money is unchanged, so the
            // claimed state outlasts the restart.
            Restart();
            Host.GameScenes.Register();
            select = OpenLevelSelect();
            Assert.False(select.levelReward.claimDialog.gameObject.activeSelf);
            Assert.Equal(money + 1000, Main.Sington().GetUserData().money);
            Assert.Empty(Errors);
        }

        [Fact]
        public void AGoldPackLevelRewardPaysItsGold()
        {
            var level = Level("Forklift_Level2");
            level.isunlock = true;
            level.isCompleted = true;
            // Swaps level 2's first reward for a gold pack and writes the list back through
            // Set_levelRewardItems. Claiming it adds 50 gold.
            level.levelRewardItems[0] = "goldPackUnlock1".TryGetCustom<GDEUnLockItemData>();
            level.Set_levelRewardItems();
            var claim = OpenLevelSelect().levelReward.claimDialog;
            int gold = Main.Sington().GetUserData().gold;

            Click(claim, "Claim");

            Assert.Equal(gold + 50, Main.Sington().GetUserData().gold);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ALevelRewardWithNoLayoutForItsItemCountShowsNone()
        {
            var level = Level("Forklift_Level2");
            // With one extra reward item, the first layout of level 2's icon is expected to stay
            // hidden.
            level.levelRewardItems.Add("goldPackUnlock1".TryGetCustom<GDEUnLockItemData>());
            level.Set_levelRewardItems();

            var select = OpenLevelSelect();

            Assert.False(select.levelGroups[0].items[1].itemLayout[0].layoutRoot.activeSelf);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(1, 2000)]
        [InlineData(0, 500)]
        public void EachCompletedLevelIsRewardedInTurnAndASoldOutRewardGivesWayToTheBackup(int stock, int secondReward)
        {
            // Levels 2 and 4 are both completed, so one dialog offers their rewards in turn.
            foreach (var key in new[] { "Forklift_Level2", "Forklift_Level4" })
            {
                var level = Level(key);
                level.isunlock = true;
                level.isCompleted = true;
            }
            "LevelRewardCoin2".TryGetCustom<GDEUnLockItemData>().goodCount = stock;
            var claim = OpenLevelSelect().levelReward.claimDialog;
            int money = Main.Sington().GetUserData().money;

            // The first claim pays level 2's 1000 and keeps the dialog open for level 4. With one
            // LevelRewardCoin2 left, level 4 keeps it and pays 2000. With none left, its reward
            // becomes LevelRewardCoin3 and pays 500.
            Click(claim, "Claim");
            Assert.Equal(money + 1000, Main.Sington().GetUserData().money);
            Assert.True(claim.gameObject.activeSelf);
            Click(claim, "Claim");

            Assert.Equal(money + 1000 + secondReward, Main.Sington().GetUserData().money);
            Assert.Equal(secondReward == 500 ? "LevelRewardCoin3" : "LevelRewardCoin2", Level("Forklift_Level4").levelRewardItems[0].Key);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheTaskWeatherIsThatOfTheLevelLastPlayedInTheMode()
        {
            // The mode last played level 2. After FreshTaskText, the icon is the sprite at that
            // level's weather minus one, so weather values start at 1.
            Main.Sington().GetNowModeData().nowlevel = 2;
            var select = OpenLevelSelect();

            NotificationCenter.DefaultCenter.PostNotification(null, "FreshTaskText");
            Player.Step();

            Assert.Same(select.wetherSprites[Level("Forklift_Level2").weather - 1], select.wetherImage.sprite);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(0, -100f, 1)]
        [InlineData(0, 100f, 0)]
        [InlineData(0, -20f, 0)]
        [InlineData(2, -100f, 2)]
        public void ASwipeFlicksToTheNextOrPreviousPageWithinTheCars(int startPage, float swipe, int page)
        {
            // A page is opened by selecting its car first. From page 0 a +100 swipe stays put, and
            // from page 2, the last of three, a -100 swipe stays put too.
            var select = OpenLevelSelect();
            Click(select.levelGroups[startPage], "Select");
            Player.Run(2);
            var pager = select.pageSelect;
            // A horizontal drag delta: -100 turns forward a page, +100 turns back, and -20 is too
            // small to turn.
            var swipeData = new UnityEngine.EventSystems.PointerEventData(null) { delta = new Vector2(swipe, 0), dragging = true };

            pager.OnPointerDown(swipeData);
            pager.OnDrag(swipeData);
            pager.OnEndDrag(swipeData);
            Player.Run(2);

            Assert.Equal(page, pager.nowPage);
            // Once settled, the map panel sits at -page × pageDistance, checked to whole units.
            Assert.Equal(-page * pager.pageDistance, select.mapPanel.anchoredPosition.x, 0);
            var points = Object.FindObjectOfType<PagePoint1>();
            Assert.Same(points.choosePoint, points.points[page].sprite);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData("UnlockAllLevels", false, true)]
        [InlineData("UnlockAllCars", true, false)]
        [InlineData("UnlockAllCarsAndLevels", true, true)]
        public void AnUnlockAllOfferPaidInDollarsUnlocksItsCarsOrLevelsAndHides(string offer, bool cars, bool levels)
        {
            var select = OpenLevelSelect();
            var unlockAll = select.GetComponentsInChildren<Transform>().First(t => t.name == offer);
            Assert.True(unlockAll.gameObject.activeSelf);
            // The next dollar bill succeeds, so the offer's Dollar button completes the purchase.
            SDKManager.Instance().TestPayNextBill(true);

            Click(unlockAll, "Dollar");
            Player.Run(2);

            // Car offers unlock every garage car and hide each page's vehicle unlock panel. Level
            // offers unlock every icon and level 6's data. Either way, the offer hides itself.
            Assert.Equal(cars, Garage.garage.cars.TrueForAll(car => car.isunlock));
            Assert.Equal(cars, select.levelGroups.TrueForAll(g => !g.unlockVehiclePanel.unlockTypesRoot.activeSelf));
            Assert.Equal(levels, select.levelGroups.TrueForAll(g => g.items.TrueForAll(icon => !icon.islock)));
            Assert.Equal(levels, Level("Forklift_Level6").isunlock);
            Assert.False(unlockAll.gameObject.activeSelf);
            Assert.Empty(Errors);
        }
    }
}
