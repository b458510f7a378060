/*
 * Tests the forklift career mode by running "ingame" on level 1 with stub prefabs for the level
 * and its waves, then checking what the game rule, HUD and saved data show as each wave ends.
 * PlayCareer is the shared setup for both tests. It registers an empty level-1 prefab plus one
 * wave prefab per step list, starts the level, waits a second and presses the preview's start
 * button. The tests then add a car, advance the player clock and press buttons. Each test also
 * registers level-2 prefabs before it starts, so the win panel's Next button has a level to load.
 */
using System;
using GameDataEditor;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MissionTests : GameTest
    {
        const GDEModeDataDataKeys Career = GDEModeDataDataKeys.Mode_ForkliftCareer;

        /// <summary>Plays forklift career level 1, its waves built from the given steps, and closes the preview.</summary>
        internal static CarParkGameRule PlayCareer(params Action<GameObject>[][] waves)
        {
            // The level prefab has no steps. Waves are separate prefabs with a 1-based suffix, so
            // waves[0] is registered as "ForkliftCareer_Level1_Wave1".
            Levels.Register(Levels.Path(Career, "ForkliftCareer_Level1"));
            for (int i = 0; i < waves.Length; i++) Levels.Register(Levels.Path(Career, "ForkliftCareer_Level1_Wave" + (i + 1)), waves[i]);
            var rule = Levels.Play(Career, 1);
            // Gives the started scene a second to show its preview before Start is pressed.
            Player.Run(1);
            Levels.Click(rule.uiCtrl.GetNowModeUI(), "Preview/Start");
            return rule;
        }

        [Fact]
        public void EachCareerWavePaysAndLoadsTheNextAndTheLastWinsTheLevel()
        {
            // The same step list serves all three waves, so every wave is identical and each
            // should pay the same amount.
            var wave = new Action<GameObject>[] { Levels.Start, ForkliftTests.Boxes(0), ForkliftTests.Deliver(1, 1), Levels.Success };
            Levels.Register(Levels.Path(Career, "ForkliftCareer_Level2"));
            Levels.Register(Levels.Path(Career, "ForkliftCareer_Level2_Wave1"), Levels.Start);
            var rule = PlayCareer(wave, wave, wave);
            // The car is handed over only after PlayCareer has started the level.
            Levels.Car();
            var hud = (CareerModeInGameUI)rule.uiCtrl.GetNowModeUI();
            int before = Main.Sington().GetUserData().money;
            // Wave i must show "i/3", be the wave-i clone, and raise money by 300 per wave. For
            // example, after wave 2 the money is before + 600.
            for (int i = 1; i <= 3; i++)
            {
                Player.Run(1);
                Assert.Equal(i + "/3", hud.waveInfoText.text);
                Assert.Equal("ForkliftCareer_Level1_Wave" + i + "(Clone)", rule.levelInstantiateItem.name);
                var level = rule.levelInstantiateItem;
                ForkliftTests.Drop(level.GetComponentInChildren<ForkliftBox>(), level.GetComponentInChildren<ForkliftBoxArea>());
                Player.Run(2.5f);
                Assert.Equal(before + 300 * i, Main.Sington().GetUserData().money);
            }
            // After the third payment the win panel is still hidden. It shows only after a further
            // four seconds.
            Assert.False(hud.win.activeSelf);
            Player.Run(4);

            Assert.True(hud.win.activeSelf);
            Assert.All(new[] { 1, 2, 3 }, i => Assert.Equal(1, PlayerPrefs.GetInt("RatemeCompleted_ForkliftCareer_Level1_Wave" + i)));
            // Three waves at 300 each plus 1000 for the level give before + 1900.
            Assert.Equal(before + 3 * 300 + 1000, Main.Sington().GetUserData().money);
            Assert.True(rule.missionData.isCompleted);
            Assert.True("ForkliftCareer_Level2".TryGetCustom<GDEForkLiftCareerData>().isunlock);
            Assert.Equal("Warehouse Shift 1", rule.uiCtrl.markShow.showName.text);

            // Next must reuse the same rule object and load level 2's first wave, not a new scene.
            Levels.Click(hud, "Win/WinOverButton/Next");
            Player.Run(1);
            Assert.Same(rule, CarParkGameRule.single);
            Assert.Equal(2, rule.modeData.nowlevel);
            Assert.Equal("ForkliftCareer_Level2_Wave1(Clone)", rule.levelInstantiateItem.name);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheNextCareerLevelTakesTheForkliftAwayWithItsPanel()
        {
            Levels.Register(Levels.Path(Career, "ForkliftCareer_Level2"));
            Levels.Register(Levels.Path(Career, "ForkliftCareer_Level2_Wave1"), Levels.Start);
            var wave = new Action<GameObject>[] { Levels.Start, Levels.Success };
            // The first wave's middle step comes from Rig.Bring. After ten seconds the ForkliftUI
            // panel exists, and both it and the "Forklift" vehicle must be gone once level 2
            // loads.
            var rule = PlayCareer(new Action<GameObject>[] { Levels.Start, step => Rig.Bring(step, 1), Levels.Success }, wave, wave);
            Player.Run(10);
            var panel = UnityEngine.Object.FindObjectOfType<ForkliftUI>().gameObject;

            Levels.Click(rule.uiCtrl.GetNowModeUI(), "Win/WinOverButton/Next");
            Player.Run(1);

            Assert.Null(UserVehicles.GetSington().GetVehicleByName("Forklift"));
            // Unity's overloaded == reports a destroyed object as null, while Assert.Null checks
            // only the C# reference, which is still set.
            Assert.True(panel == null);
            Assert.Empty(Errors);
        }
    }
}
