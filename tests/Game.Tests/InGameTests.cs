/*
 * Plays levels through the Levels helper, mostly in the forklift career mode, and checks the rules
 * around them. These are the prefab, clock, music and tip at start, checkpoint missions, the
 * saveme offer at time-out, star and time rewards, the star bar, dead zones, pause and reset, the
 * win buttons, the guide arrow and minimap, each mode's HUD, mission toasts and the time gift.
 * Triggers are fired with SendMessage("OnTriggerEnter", collider) rather than physics, and
 * Player.Run advances game time. Win finishes level 1 with a chosen time left and is shared by the
 * reward tests.
 */
using System;
using System.Linq;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class InGameTests : GameTest
    {
        /// <summary>
        /// The forklift career mode, used unless a test names another mode.
        /// </summary>
        const GDEModeDataDataKeys Level = GDEModeDataDataKeys.Mode_ForkliftLevel;

        public InGameTests()
        {
            // Ads start unavailable. Tests that need one turn it on and switch it back off at
            // their end.
            SDKManager.Instance().TestSetRewardAdReady(false);
        }

        /// <summary>
        /// Turns a step object into a checkpoint: a GuidePointNode whose view is a child carrying a
        /// MiniMapPoint, so the minimap and the hiding of the view can be checked.
        /// </summary>
        static void Checkpoint(GameObject step)
        {
            var view = new GameObject("View", typeof(MiniMapPoint));
            view.transform.SetParent(step.transform, false);
            step.AddComponent<GuidePointNode>().view = view;
        }

        static Collider ParkCube()
        {
            // A bare collider, not part of any car, used to trigger a checkpoint without driving
            // there.
            return new GameObject("ParkCube", typeof(BoxCollider)).GetComponent<Collider>();
        }

        static int Money { get { return Main.Sington().GetUserData().money; } }

        static ModeInGameUI Hud { get { return CarParkGameRule.single.uiCtrl.GetNowModeUI(); } }

        /// <summary>Plays forklift level 1 (start, a checkpoint, success) and reaches the checkpoint with timeLeft on the clock.</summary>
        static CarParkGameRule Win(float timeLeft)
        {
            // Level 1 is built from a start, a checkpoint with an empty reward message, and a
            // success step.
            Levels.Register(Levels.Path(Level, "Level1"), Levels.Start, step => { Checkpoint(step); step.GetComponent<GuidePointNode>().guidePointRewardMessage = ""; }, Levels.Success);
            var rule = Levels.Play(Level, 1);
            // One second lets the level start before the clock is overwritten, so the reward
            // depends on timeLeft alone.
            Player.Run(1);
            rule.time = timeLeft;
            // Reaching the only checkpoint completes the level. The caller must run frames for the
            // win to be paid.
            UnityEngine.Object.FindObjectOfType<GuidePointNode>().SendMessage("OnTriggerEnter", ParkCube());
            return rule;
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(2, false)]
        public void StartingALevelLoadsItsPrefabWithItsTimeMusicAndTip(int level, bool tip)
        {
            // Only the level being played is registered. Level 1 shows Tip2 and level 2 does not.
            Levels.Register(Levels.Path(Level, "Level" + level), Levels.Start, Checkpoint);
            int started = 0;
            // The handler on the static OnGameStarted event is removed in finally, so it never
            // counts starts in later tests.
            CarParkGameRule.GameStart onStarted = () => started++;
            CarParkGameRule.OnGameStarted += onStarted;
            try
            {
                var rule = Levels.Play(Level, level);
                // After 2.5 s the game has started exactly once and the clock still reads exactly
                // 120.
                Player.Run(2.5f);

                Assert.Equal("Level" + level + "(Clone)", rule.levelInstantiateItem.name);
                Assert.Equal(120f, rule.time);
                Assert.Equal(1, started);
                Assert.Equal("InGame_CareerMode", MasterAudio.OnlyPlaylistController.PlaylistName);
                Assert.Equal(tip, GameObject.Find("Tip2(Clone)") != null);
                Assert.Equal("Complete the task before time runs out", rule.uiCtrl.levelTipText.GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(rule.uiCtrl.TipButton.activeSelf);
                Assert.Empty(Errors);
            }
            finally
            {
                CarParkGameRule.OnGameStarted -= onStarted;
            }
        }

        [Fact]
        public void MissionsRunInOrderAndTheLastOneWinsTheLevel()
        {
            // The missions are the steps after the start: one checkpoint, then success.
            Levels.Register(Levels.Path(Level, "Level1"), Levels.Start, Checkpoint, Levels.Success);
            var rule = Levels.Play(Level, 1);
            var car = Levels.Car();
            Player.Run(3);
            var point = UnityEngine.Object.FindObjectOfType<GuidePointNode>();
            Assert.True(point.isActive);
            Assert.True(point.view.activeSelf);
            Assert.False(Hud.win.activeSelf);

            // The car's own collider triggers the checkpoint.
            point.SendMessage("OnTriggerEnter", car.GetComponentInChildren<Collider>());
            Player.Run(3);

            Assert.False(point.view.activeSelf);
            Assert.True(rule.levelData.isCompleted);
            Assert.True(Hud.win.activeSelf);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData("Coin", 5000, false, true)]
        [InlineData("WatchAd", 0, true, true)]
        [InlineData(null, 5000, false, false)]
        [InlineData(null, 0, false, false)]
        public void WhenTimeRunsOutTheSavemePanelOffersToContinue(string choice, int money, bool adReady, bool continues)
        {
            // The level's checkpoint is never reached, so by 90.5 s the time-out message is up.
            var rule = MissionTests.PlayCareer(new Action<GameObject>[] { Levels.Start, Checkpoint }, new Action<GameObject>[] { Levels.Start });
            Levels.Car();
            Main.Sington().GetUserData().money = money;
            SDKManager.Instance().TestSetRewardAdReady(adReady);
            Player.Run(90.5f);
            Assert.Equal("Time Out!", rule.uiCtrl.infoText.text);
            Player.Run(1.5f);
            var saveme = rule.uiCtrl.savemePanel;
            // The offer shows only when the player can pay or watch: 5000 money or a ready ad
            // shows it, while 0 money with no ad skips it. While the offer is pending the playlist
            // is paused and the clock is stopped.
            Assert.Equal(money > 0 || adReady, saveme.gameObject.activeSelf);
            Assert.Equal(PlaylistController.PlaylistStates.Paused, MasterAudio.OnlyPlaylistController.PlaylistState);
            Assert.False(rule.decreaseTime);

            // A null choice leaves the panel untouched for seven seconds, which ends in the fail
            // screen.
            if (choice != null) Levels.Click(saveme, choice);
            Player.Run(7);

            Assert.False(saveme.gameObject.activeSelf);
            Assert.Equal(!continues, Hud.fail.activeSelf);
            // A continue puts more than 80 s back on the clock. Paying with coins costs 500 (5000
            // becomes 4500), and the ad costs nothing.
            Assert.Equal(continues, rule.time > 80);
            Assert.Equal(choice == "Coin" ? 4500 : money, Money);
            Assert.Empty(Errors);
            // Restores the ad flag for the tests that follow.
            SDKManager.Instance().TestSetRewardAdReady(false);
        }

        [Theory]
        [InlineData(100f, 3, 1100)]
        [InlineData(50.7f, 2, 650)]
        [InlineData(20f, 1, 300)]
        public void AWinPaysForStarsAndTimeLeftAndUnlocksTheNextLevel(float timeLeft, int stars, int bonus)
        {
            // The expected sums fit 200 per star plus 5 per whole second left. For example, 100 s
            // gives 600 + 500 = 1100, 50.7 s gives 400 + 250 = 650, and 20 s gives 200 + 100 =
            // 300.
            int before = Money;
            var rule = Win(timeLeft);
            Player.Run(6);

            // Stars follow time left: 100 s earns 3, 50.7 s earns 2 and 20 s earns 1. Win star
            // images light up to match.
            Assert.Equal(stars, rule.levelData.nowStars);
            Assert.Equal(before + bonus, Money);
            Assert.Equal(new[] { true, stars > 1, stars > 2 }, new[] { "Star1", "Star2", "Star3" }.Select(n => Hud.win.transform.Find(n).gameObject.activeSelf));
            Assert.True(Hud.win.transform.Find("WinOverButton").gameObject.activeSelf);
            // Winning level 1 unlocks level 2 of the mode.
            Assert.True(Main.Sington().GetNowModeLevelData(2).isunlock);
            Assert.Empty(Errors);
        }

        [Fact]
        public void AWorseRunKeepsTheBestStarsAndPaysOnlyForTime()
        {
            Win(100f);
            Player.Run(6);
            int before = Money;

            // The first win stored 3 stars. This 1-star run neither lowers them nor pays a star
            // bonus, leaving only 20 × 5 for time.
            var rule = Win(20f);
            Player.Run(6);

            Assert.Equal(3, rule.levelData.nowStars);
            Assert.Equal(before + 20 * 5, Money);
        }

        [Fact]
        public void AWatchedAdDoublesTheWinReward()
        {
            // With an ad ready, the WinOverButton waits until the double reward is used. Watching
            // doubles the 1100 paid for a 3-star, 100 s win, to 2200 in all.
            SDKManager.Instance().TestSetRewardAdReady(true);
            int before = Money;
            Win(100f);
            Player.Run(6);
            Assert.False(Hud.win.transform.Find("WinOverButton").gameObject.activeSelf);

            Levels.Click(Hud.additionResultReward, "Right/DoubleReward");
            Player.Run(2);

            Assert.Equal(before + 2 * 1100, Money);
            Assert.True(Hud.win.transform.Find("WinOverButton").gameObject.activeSelf);
            Assert.Empty(Errors);
            SDKManager.Instance().TestSetRewardAdReady(false);
        }

        [Fact]
        public void TheStarBarMovesToTheNextLimitWhenAStarIsLost()
        {
            // No success step is registered, so the level keeps running while the clock counts
            // down.
            Levels.Register(Levels.Path(Level, "Level1"), Levels.Start, Checkpoint);
            var rule = Levels.Play(Level, 1);
            Levels.Car();
            var bar = UnityEngine.Object.FindObjectOfType<ShowUIStarsContr>();
            Player.Run(1);
            // With 120 s on the clock the bar shows 01:20, the time-left limit below which the
            // third star is lost.
            Assert.Equal("01:20", bar.StarText.text);

            Player.Run(40.5f);

            // After 40.5 s more the clock is between 78 and 80, under that limit. The third star
            // flag clears and the bar moves on to the next limit, 00:40.
            Assert.InRange(rule.time, 78f, 80f);
            Assert.Equal("00:40", bar.StarText.text);
            Assert.Equal(new[] { true, true, false }, bar.showStarFlag);
        }

        [Fact]
        public void DrivingIntoADeadZoneCrashesTheLevel()
        {
            // A DeadZone is added on a step between the start and the checkpoint, and the car's
            // collider is then fired into it.
            Levels.Register(Levels.Path(Level, "Level1"), Levels.Start, step => step.AddComponent<DeadZone>(), Checkpoint);
            var rule = Levels.Play(Level, 1);
            var car = Levels.Car();
            Player.Run(1);

            UnityEngine.Object.FindObjectOfType<DeadZone>().SendMessage("OnTriggerEnter", car.GetComponentInChildren<Collider>());
            // The CRASHED! message shows first. The fail screen follows within three more seconds
            // with the crashed label (not the time-out one), and the rule stops.
            Player.Run(1.5f);
            Assert.Equal("CRASHED!", rule.uiCtrl.infoText.text);
            Assert.False(Hud.fail.activeSelf);
            Player.Run(3);

            var hud = (CareerModeInGameUI)Hud;
            Assert.True(hud.fail.activeSelf);
            Assert.True(hud.crashed.gameObject.activeSelf);
            Assert.False(hud.timeOut.gameObject.activeSelf);
            Assert.Equal(CarParkGameRule.GameState.stop, rule.gameState);
            Assert.Empty(Errors);
        }

        [Fact]
        public void PauseStopsTheClockResumeRestartsItAndResetReplaysTheLevel()
        {
            Levels.Register(Levels.Path(Level, "Level1"), Levels.Start, Checkpoint);
            var rule = Levels.Play(Level, 1);
            Levels.Car();
            Player.Run(1);

            Levels.Click(Hud, "PauseButton");
            // While paused the clock keeps its value for two seconds. After resume it drops by
            // about two seconds, within ±0.1.
            float paused = rule.time;
            Player.Run(2);
            Assert.True(Hud.pause.activeSelf);
            Assert.Equal(paused, rule.time);
            Levels.Click(Hud, "Pause/Resume");
            Player.Run(2);
            Assert.False(Hud.pause.activeSelf);
            Assert.InRange(rule.time, paused - 2.1f, paused - 1.9f);

            Levels.Click(Hud, "PauseButton");
            // Reset replaces CarParkGameRule.single with a new rule for the same level and puts
            // Time.timeScale back to 1.
            Levels.Click(Hud, "Pause/Reset");
            Player.Run(1);
            Assert.NotSame(rule, CarParkGameRule.single);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("Level1(Clone)", CarParkGameRule.single.levelInstantiateItem.name);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData("Next", "ingame", 2)]
        [InlineData("LevelSelect", "Garage", 1)]
        [InlineData("Garage", "Garage", 1)]
        public void AfterAWinTheButtonsLeadOn(string button, string scene, int level)
        {
            // Level 2 is registered so that Next can load it. Win registers level 1 itself.
            Levels.Register(Levels.Path(Level, "Level2"), Levels.Start, Checkpoint);
            Win(100f);
            Player.Run(6);

            Levels.Click(Hud, "Win/WinOverButton/" + button);
            Player.Run(1);

            // Next loads ingame at level 2. LevelSelect and Garage go to Garage with nowlevel
            // still 1, and LevelSelect also sets the garage to open the level select panel.
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            Assert.Equal(level, Main.Sington().GetNowModeData().nowlevel);
            if (scene == "ingame") Assert.Equal("Level2(Clone)", CarParkGameRule.single.levelInstantiateItem.name);
            if (button == "LevelSelect") Assert.Equal(milaTor.Widget.WidgetName.LevelSelectPanel, Garage.initWidgetType);
        }

        [Fact]
        public void TheArrowPointsAtTheOpenCheckpointWhichPaysAGuideReward()
        {
            // The first checkpoint sits at (20, 0, 30), and its minimap marker is expected at (20,
            // 30): the world x and z.
            Levels.Register(Levels.Path(Level, "Level1"), Levels.Start, step => { step.transform.position = new Vector3(20, 0, 30); Checkpoint(step); }, Checkpoint);
            var rule = Levels.Play(Level, 1);
            var car = Levels.Car();
            Player.Run(1.5f);
            var points = UnityEngine.Object.FindObjectsOfType<GuidePointNode>();
            Assert.Same(points[0].transform, rule.arrow.lookTarget);
            Assert.Contains(points[0].view.GetComponent<MiniMapPoint>(), MiniMap.single.points);
            Assert.Equal(new Vector2(20, 30), points[0].view.GetComponent<MiniMapPoint>().inMiniMapUI.rectTransform.anchoredPosition);
            int before = Money;

            points[0].SendMessage("OnTriggerEnter", car.GetComponentInChildren<Collider>());
            Player.Run(1.5f);

            // Reaching a checkpoint pays a guide reward of 10 to 19. The arrow then turns to the
            // next checkpoint, and the first marker leaves the minimap.
            Assert.InRange(Money - before, 10, 19);
            Assert.Same(points[1].transform, rule.arrow.lookTarget);
            Assert.DoesNotContain(points[0].view.GetComponent<MiniMapPoint>(), MiniMap.single.points);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(GDEModeDataDataKeys.Mode_ForkliftLevel, "CareerModeUI")]
        [InlineData(GDEModeDataDataKeys.Mode_ForkliftChallenge, "ForkliftModeUI")]
        [InlineData(GDEModeDataDataKeys.Mode_StoryLine, "CraneModeUI")]
        [InlineData(GDEModeDataDataKeys.Mode_Plane, "PlaneModeUI")]
        [InlineData(GDEModeDataDataKeys.Mode_SmallCar, "SmallCarModeUI")]
        [InlineData(GDEModeDataDataKeys.Mode_Truck, "TruckModeUI")]
        public void EachModePausesOnItsOwnHud(GDEModeDataDataKeys mode, string hudName)
        {
            Levels.Register(Levels.Path(Level, "Level1"), Levels.Start);
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftChallenge, "ConstructionCrane_Level1"), Levels.Start);
            var rule = Levels.Play(mode, 1);
            Player.Run(1.5f);

            Assert.Equal(hudName, Hud.name);
            Levels.Click(Hud, "PauseButton");

            // After PauseButton, exactly one HUD shows its pause panel: the one named for the
            // played mode.
            Assert.Equal(new[] { hudName }, UnityEngine.Object.FindObjectsOfType<ModeInGameUI>().Where(h => h.pause.activeSelf).Select(h => h.name));
            Assert.Empty(Errors);
        }

        [Fact]
        public void MissionToastsShowOneAtATime()
        {
            Levels.Register(Levels.Path(Level, "Level3"), Levels.Start);
            var rule = Levels.Play(Level, 3);
            var info = rule.uiCtrl.missionInfoUI;

            // The second toast queues behind the first. The first text still shows at 2.2 s and is
            // replaced by 2.7 s, with the fail image swapped in for the success one.
            rule.uiCtrl.ShowMissionInfo("Box delivered", true);
            rule.uiCtrl.ShowMissionInfo("Box dropped", false);
            Assert.Equal("Box delivered", info.infoText.text);
            Assert.True(info.SuccessImage.enabled);
            Player.Run(2.2f);
            Assert.Equal("Box delivered", info.infoText.text);
            Player.Run(0.5f);

            Assert.Equal("Box dropped", info.infoText.text);
            Assert.True(info.FailImage.enabled);
            Assert.False(info.SuccessImage.enabled);
        }

        [Fact]
        public void TheGiftAddsTimeOnceItsDialogIsClaimed()
        {
            Levels.Register(Levels.Path(Level, "Level3"), Levels.Start);
            var rule = Levels.Play(Level, 3);
            Player.Run(1);
            var gift = UnityEngine.Object.FindObjectOfType<FlyRewards>();

            // Clicking the gift only opens its dialog, so the clock stays at 120. Claim adds 120
            // s, making 240, and closes the dialog.
            gift.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            var dialog = gift.GetComponent<FlyRewardControl>().dialogPanel_FlyReward;
            Assert.Equal("Extra 120 secs added!", dialog.infoText.text);
            Assert.Equal(120f, rule.time);
            Levels.Click(dialog, "Claim");

            Assert.Equal(240f, rule.time);
            Assert.False(dialog.gameObject.activeSelf);
        }
    }
}
