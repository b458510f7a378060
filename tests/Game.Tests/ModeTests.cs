/*
 * Tests the garage's mode-select panels: career, crane and forklift level tiles, the crane model
 * gallery, mode cards bought with gold, and the garage buttons shown for each mode. The helpers
 * build on one another. OpenModes opens a new game's garage and runs a second. OpenMode first sets
 * the mode to show. Tiles reads a panel's level list, and Find looks up a named component even
 * when it is inactive. AssertPlaysAndKeeps follows a tile press. It checks that "Loading" then
 * "ingame" were loaded with the right mode and level keys, and that the chosen mode is still set
 * after Restart.
 */
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The mode panels of the garage: career, crane and forklift levels, mode cards, and the garage buttons a mode shows.</summary>
    public class ModeTests : ModeSelectTest
    {
        /// <summary>
        /// Read again from Main on each use, so it always reflects the current user data.
        /// </summary>
        static GDEUserDataData User
        {
            get { return Main.Sington().GetUserData(); }
        }

        /// <summary>
        /// Takes the tiles from the "Maker" list under the panel, in the list's order, so index 2
        /// is the third level.
        /// </summary>
        static List<T> Tiles<T>(string panel) where T : Component
        {
            return Find<LevelListMaker>("Maker", panel).list.Select(tile => tile.GetComponent<T>()).ToList();
        }

        /// <summary>
        /// GameObject.Find needs the parent to be active, but the search below it includes inactive
        /// children. First throws if no component has that name.
        /// </summary>
        static T Find<T>(string name, string under) where T : Component
        {
            return GameObject.Find(under).GetComponentsInChildren<T>(true).First(c => c.name == name);
        }

        /// <summary>Says yes to the message window's offer to buy some, which opens the shop.</summary>
        static void GoShopIfAsked(bool asked)
        {
            var info = Object.FindObjectOfType<InfoWindowsCtrl>();
            // A window is showing exactly when nowInfo is set, and that must match whether the
            // test expects the offer.
            Assert.Equal(asked, info.nowInfo != null);
            if (!asked) return;
            Click(info, "Yes");
            Assert.NotNull(Object.FindObjectOfType<ShopPanel>());
        }

        static void OpenMode(GDEModeDataDataKeys mode)
        {
            // Set before the garage opens, so the garage is built for this mode.
            ModeInfo.GetSington().nowModeType = mode;
            OpenModes();
        }

        /// <summary>The garage of a new game, whose saved mode is the forklift levels.</summary>
        static void OpenModes()
        {
            OpenGarage();
            Player.Run(1);
        }

        /// <summary>Runs "ingame" until it starts, checks it plays that level of that mode, and that the mode is still the saved one after a restart.</summary>
        void AssertPlaysAndKeeps(GDEModeDataDataKeys mode, string level)
        {
            Player.Run(1);
            // Loaded lists the scenes loaded since the test began, in order.
            Assert.Equal(new[] { "Loading", "ingame" }, Loaded);
            Assert.Equal(mode.ToString(), CarParkGameRule.single.modeData.Key);
            Assert.Equal(level, CarParkGameRule.single.levelData.Key);
            Assert.Empty(Errors);
            // Restart clears the session, so the mode check afterwards shows that the choice was
            // saved.
            Restart();
            Assert.Equal(mode, ModeInfo.GetSington().nowModeType);
        }

        [Fact]
        public void ACareerLevelIsBoughtWithKeysWhenLockedAndPlayedWhenUnlocked()
        {
            // A new game has 30 career tiles. The first is open and the third is locked.
            OpenModes();
            var tiles = Tiles<CareerModeIcon>("CareerModePanel");
            Assert.Equal(30, tiles.Count);
            Assert.False(tiles[0].lockimage.activeSelf);
            Assert.True(tiles[2].lockimage.activeSelf);

            // Pressing the locked tile spends keys: the count drops to 0 and the tile and the
            // saved level unlock. The second press then plays it.
            Click(tiles[2]);
            Assert.Equal(0, User.tokenKey);
            Assert.False(tiles[2].lockimage.activeSelf);
            Assert.Equal("3", tiles[2].levelText.text);
            Assert.True(Level("CareerMode_Level3").isunlock);
            Click(tiles[2]);

            AssertPlaysAndKeeps(GDEModeDataDataKeys.Mode_StoryLine, "CareerMode_Level3");
        }

        /// <summary>
        /// Each row starts with one key, which is too few, and the popup offers the level for 1000
        /// cash or 0.99. Row 1 pays cash from 5000, leaving 4000, and the key is spent too. Row 2
        /// has only 500 cash, so nothing unlocks, the key stays and the shop is offered. Row 3 pays
        /// real money, so cash and key both stay.
        /// </summary>
        [Theory]
        [InlineData(5000, "Cash", true, 4000, 0)]
        [InlineData(500, "Cash", false, 500, 1)]
        [InlineData(500, "RealMoney", true, 500, 1)]
        public void ACareerLevelShortOfKeysIsOfferedForCashOrDollars(int money, string pay, bool unlocked, int moneyAfter, int keysAfter)
        {
            OpenModes();
            User.tokenKey = 1;
            User.money = money;
            var tile = Tiles<CareerModeIcon>("CareerModePanel")[2];

            Click(tile);
            var pop = Object.FindObjectOfType<ModeBuyPop>();
            Assert.Equal("FWindow", pop.transform.parent.name);
            Assert.Equal("1000", pop.cashText.text);
            Assert.Equal("0.99", pop.realMoneyText.text);
            // Only the RealMoney row's bill is made to succeed.
            SDKManager.Instance().TestPayNextBill(pay == "RealMoney");
            Click(pop, pay);
            // One frame lets the popup close before it is looked for.
            Player.Step();

            Assert.Equal(unlocked, !tile.islock);
            Assert.Equal(unlocked, Level("CareerMode_Level3").isunlock);
            Assert.Equal(moneyAfter, User.money);
            Assert.Equal(keysAfter, User.tokenKey);
            Assert.Null(Object.FindObjectOfType<ModeBuyPop>());
            GoShopIfAsked(!unlocked);
            Assert.Empty(Errors);
        }

        [Fact]
        public void AnUnlockedCraneLevelIsPlayedAndALockedOneIsNot()
        {
            // The crane level's prefab sits under the forklift-challenge mode's folder.
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftChallenge, "ConstructionCrane_Level1"), Levels.Start);
            OpenModes();
            var tiles = Tiles<CraneModeIcon>("CraneModePanel");
            Assert.Equal(4, tiles.Count);
            Assert.True(tiles[1].lockimage.activeSelf);

            // A locked crane tile must not leave the garage.
            Click(tiles[1]);
            Assert.Equal("Garage", SceneManager.GetActiveScene().name);
            Click(tiles[0]);

            AssertPlaysAndKeeps(GDEModeDataDataKeys.Mode_ForkliftChallenge, "ConstructionCrane_Level1");
        }

        [Fact]
        public void TheCraneModelGalleryPagesThroughTheModelsAndDarkensUnfinishedOnes()
        {
            // Completing level 2 should brighten only the second model; the others stay black.
            Level("ConstructionCrane_Level2").isCompleted = true;
            OpenModes();
            var gallery = Object.FindObjectOfType<CraneModelShowPanel>();
            Assert.Equal(new[] { true, false, false, false }, gallery.modelShows.Select(m => m.activeSelf));
            Assert.Equal(new[] { Color.black, Color.white, Color.black, Color.black },
                gallery.modelShows.Select(m => m.GetComponent<MeshRenderer>().material.color));

            // Four Right presses from model 0 stop at model 3, the last, where the right button
            // hides. Left then goes back to 2.
            for (int i = 0; i < 4; i++) Click(gallery, "Right");
            Assert.Equal(3, gallery.nowModel);
            Assert.False(gallery.rightButton.activeSelf);
            Click(gallery, "Left");

            Assert.Equal(new[] { false, false, true, false }, gallery.modelShows.Select(m => m.activeSelf));
            Assert.True(gallery.rightButton.activeSelf);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheForkliftLevelsShowTheirStarsAndTheStarTargetAndPlayWhenUnlocked()
        {
            Level("Forklift_Level1").nowStars = 3;
            Level("CareerMode_Level1").nowStars = 3;
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftLevel, "Level1"), Levels.Start);
            // The garage opens in career mode, yet the forklift tile must play in forklift-level
            // mode.
            OpenMode(GDEModeDataDataKeys.Mode_StoryLine);
            var panel = Object.FindObjectOfType<CraneMode_Pro>();
            var tiles = Tiles<LevelIcon>("ForkliftModePanel");
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, tiles.Select(t => t.levelText.text));
            Assert.Equal(new[] { true, true, true }, tiles[0].starImages.Select(s => s.gameObject.activeSelf));
            Assert.True(tiles[1].lockimage.activeSelf);
            // The star fill is compared to three decimal places.
            Assert.Equal(0.1f, panel.StarNumberFillImage.fillAmount, 3);
            Assert.True(panel.starTipPanel.activeSelf);

            Click(tiles[0]);

            AssertPlaysAndKeeps(GDEModeDataDataKeys.Mode_ForkliftLevel, "Forklift_Level1");
        }

        /// <summary>
        /// The rows fit pages of six levels: level 6 stays on page 0, while 7 and 12 open page 1.
        /// </summary>
        [Theory]
        [InlineData(6, 0)]
        [InlineData(7, 1)]
        [InlineData(12, 1)]
        public void TheForkliftLevelListOpensOnThePageOfTheLevelLastPlayed(int level, int page)
        {
            Main.Sington().GetModeData(GDEModeDataDataKeys.Mode_ForkliftLevel).nowlevel = level;

            OpenModes();

            Assert.Equal(page, Object.FindObjectOfType<CraneMode_Pro>().selectType1.nowPage);
            Assert.Empty(Errors);
        }

        /// <summary>
        /// The prices follow from the rows. The plane card takes 60 gold down to 10, so it costs
        /// 50. The crane card takes 100 down to 40, so it costs 60. When gold is short, the message
        /// states the gap, for example 30 for 20 gold on the plane card.
        /// </summary>
        [Theory]
        [InlineData("EndlessMode", "", GDEModeDataDataKeys.Mode_Plane, 60, true, 10)]
        [InlineData("EndlessMode", "", GDEModeDataDataKeys.Mode_Plane, 20, false, 20)]
        [InlineData("CraneModePanel", "Buy", GDEModeDataDataKeys.Mode_ForkliftChallenge, 100, true, 40)]
        [InlineData("CraneModePanel", "Buy", GDEModeDataDataKeys.Mode_ForkliftChallenge, 59, false, 59)]
        public void AModeCardBuysTheModeItShowsWithGold(string card, string button, GDEModeDataDataKeys mode, int gold, bool unlocked, int goldAfter)
        {
            OpenModes();
            User.gold = gold;
            var panel = GameObject.Find(card);
            Assert.Equal(Main.Sington().GetModeData(mode).modeName_Show, Find<Text>("ModeName", card).text);
            Assert.Equal(Main.Sington().GetModeData(mode).money.ToString(), Find<Text>("Price", card).text);

            // The plane card is pressed as a whole, while the crane card is pressed through its
            // "Buy" child.
            Click(panel.transform, button == "" ? card : button);
            Player.Step();

            Assert.Equal(unlocked, Main.Sington().GetModeData(mode).isunlock);
            Assert.Equal(goldAfter, User.gold);
            // The expected text is built from the mode's price, keeping its double space.
            Assert.Equal(unlocked ? null : "Still need " + (Main.Sington().GetModeData(mode).money - gold) + "  extra gold.\nDo you wanna buy some?",
                Object.FindObjectOfType<InfoWindowsCtrl>().nowInfo == null ? null : Object.FindObjectOfType<InfoWindowsCtrl>().infoText.text);
            GoShopIfAsked(!unlocked);
            Assert.Empty(Errors);
        }

        [Fact]
        public void AnUnlockedModeCardShowsItAndEntersTheGarageThroughLoading()
        {
            // Once unlocked, the card enters its mode through "Loading" back to the garage instead
            // of offering a sale.
            Main.Sington().GetModeData(GDEModeDataDataKeys.Mode_Plane).isunlock = true;
            OpenModes();
            var card = Object.FindObjectOfType<EndlessMode>();

            Assert.Equal("Plane Mode", card.modeNameText.text);
            Assert.False(card.lockObj.activeSelf);
            Assert.True(card.tapToEnter.activeSelf);
            Click(card);

            Assert.Equal(new[] { "Loading", "Garage" }, Loaded);
            Assert.Equal(GDEModeDataDataKeys.Mode_Plane, ModeInfo.GetSington().nowModeType);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(GDEModeDataDataKeys.Mode_StoryLine, false, true, true, false)]
        [InlineData(GDEModeDataDataKeys.Mode_Plane, false, false, false, true)]
        [InlineData(GDEModeDataDataKeys.Mode_ForkliftLevel, true, true, true, false)]
        public void TheGarageShowsTheButtonsOfTheModeChosen(GDEModeDataDataKeys mode, bool paint, bool wheel, bool items, bool oneCarUpgrade)
        {
            OpenMode(mode);
            var ui = Object.FindObjectOfType<SetModeUI>();

            // The crane object stays hidden in every row, and the buy-car button always shows.
            Assert.Equal(new[] { paint, wheel, items, oneCarUpgrade, false },
                new[] { ui.paintButton, ui.wheelButton, ui.itemPanel, ui.oneCarUpgrade, ui.CraneModeobj[0] }.Select(o => o.activeSelf));
            Assert.True(ui.buyCarButton.activeSelf);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheModeSelectGoesBackToTheGarageAndTheLevelPanelShowsAndHides()
        {
            OpenModes();
            var levelPanel = LevelAndScenePanelControl.instance;
            Assert.False(levelPanel.isShow);

            // Show and Hide each get a second to finish before the panel's active state is
            // checked.
            levelPanel.Show();
            Player.Run(1);
            Assert.True(levelPanel.gameObject.activeSelf);
            levelPanel.Hide();
            Player.Run(1);
            Assert.False(levelPanel.gameObject.activeSelf);
            // Back needs just over two seconds to load only the garage, without the loading scene.
            Click(Object.FindObjectOfType<ModeSelectCanvas>(), "Back");
            Player.Run(2.1f);

            Assert.Equal(new[] { "Garage" }, Loaded);
            Assert.Empty(Errors);
        }
    }
}
