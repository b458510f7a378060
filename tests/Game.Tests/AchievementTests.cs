/*
 * Drives the achievement screen and the counters behind it through the game's own buttons and
 * level rules, then checks the achievement records read back through Main.Sington().
 * AchievementTests finishes a level so the list can be opened from the top bar, then claims stages
 * with a row's get button and checks money, cups and stage keys, including after Restart.
 * AchievementProgressTests plays levels it registers itself: forklift colour-box levels built
 * here, plus a plain forklift level. It checks which counters grow when a level ends, when the
 * player leaves it, and when cash or real money is spent. After each action the tests advance game
 * time with Player.Run or Player.Step, so the game has reacted before anything is asserted.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AchievementTests : TopBarTest
    {
        static GDEAchievementData Data(int number)
        {
            return Main.Sington().GetAchievementData("Achievement" + number);
        }

        /// <summary>
        /// Stage keys are lower case, unlike the capitalised keys in Data; for example, Stage(6, 1)
        /// reads "achievement6_stage1".
        /// </summary>
        static GDEAchievementStageData Stage(int number, int stage)
        {
            return Main.Sington().GetAchievementStageData("achievement" + number + "_stage" + stage);
        }

        /// <summary>Completes a level so the achievement button shows (which signs in the daily bonus), then opens the list.</summary>
        AchievementItem OpenAchievements(int row)
        {
            CompleteALevelAndReturn();
            Player.Run(0.5f);
            Press(Top.achievementButton);
            // The row argument counts from 1, so OpenAchievements(6) returns achievements[5].
            return Top.achievementPanel.achievements[row - 1];
        }

        [Fact]
        public void TheListShowsEveryAchievementWithItsLatestProgressAndTheCups()
        {
            var row = OpenAchievements(6);
            var panel = Top.achievementPanel;

            // The panel holds exactly twelve rows, keyed Achievement1 to Achievement12 in that
            // order, and the same twelve items exist as its children.
            Assert.Equal(Enumerable.Range(1, 12).Select(i => "Achievement" + i), panel.achievements.Select(a => a.achievementData.Key));
            Assert.Equal(12, panel.GetComponentsInChildren<AchievementItem>().Length);
            // Nothing has been claimed yet, so the count is 0 of 48, which matches twelve
            // achievements with four stages each.
            Assert.Equal("0/48", panel.cupNumber.text);
            Assert.Equal("Daily Worker I", row.name.text);
            // Row 6 already reads 1 of 1 after the sign-in that opening the list causes, so its
            // claim button is shown with a reward of 500.
            Assert.Equal("1.00/1.00", row.numberText.text);
            Assert.Equal("500", row.rewardText.text);
            Assert.True(row.getButton.gameObject.activeSelf);
            var other = panel.achievements[0];
            // Row 1 has no progress, so it shows the wait button in place of the claim button.
            Assert.Equal("0.00/1.00", other.numberText.text);
            Assert.False(other.getButton.gameObject.activeSelf);
            Assert.True(other.waitButton.gameObject.activeSelf);
            // Index 10 is Achievement11, the spent-cash counter that AchievementProgressTests
            // checks at the end of this file.
            Assert.Equal("0.00/10000.00", panel.achievements[10].numberText.text);

            Click(Garage.garage, "PaintCustomButton/PaintCustomClick");
            Click(Garage.garage.paintList.list[2].GetComponent<ItemBuyButton>(), "");
            Press(Top.achievementButton);
            // Buying the third paint moves the counter from 0 to 1500 of 10000. Pressing the
            // top-bar button again refreshes the text.
            Assert.Equal("1500.00/10000.00", panel.achievements[10].numberText.text);
            Assert.Empty(Errors);
        }

        [Fact]
        public void ClaimingAFinishedStageCreditsItOnceMovesToTheNextStageAndCountsACup()
        {
            var row = OpenAchievements(6);
            Assert.True(row.getButton.gameObject.activeSelf);

            row.getButton.onClick.Invoke();
            Player.Run(0.5f);

            // 6000 is the 5500 this fixture starts with (see the theory below) plus the 500 shown
            // on the row.
            Assert.Equal(6000, User.money);
            Assert.True(Stage(6, 1).haveGet);
            // Claiming moves the row to stage 2, whose target is 3. The progress of 1 carries
            // over, and the claim button hides until stage 2 is complete.
            Assert.Equal("achievement6_stage2", Data(6).nowStage);
            Assert.Equal("1/48", Top.achievementPanel.cupNumber.text);
            Assert.Equal("Daily Worker II", row.name.text);
            Assert.Equal("1.00/3.00", row.numberText.text);
            Assert.True(row.cupImages[0].gameObject.activeSelf);
            Assert.False(row.getButton.gameObject.activeSelf);
            // After Restart, the stage key, the single cup and the 6000 money must all still hold.
            // This shows the claim was saved and paid only once.
            Restart();
            Assert.Equal("achievement6_stage2", Data(6).nowStage);
            Assert.Equal(1, AchievementManager.GetSington().getNowCupNumber());
            Assert.Equal(6000, User.money);
            Assert.Empty(Errors);
        }

        [Fact]
        public void BuyingACareerLevelCountsTheUnlockedCareerLevels()
        {
            // Buying career level 2 should count two unlocked career levels into Achievement1, so
            // its nowValue becomes 2.
            var tile = Object.FindObjectsOfType<CareerModeIcon>().First(t => t.level == 2);

            tile.clickButton.onClick.Invoke();

            Assert.False(tile.islock);
            Assert.Equal(1, User.tokenKey);
            Assert.Equal(2f, Data(1).nowValue);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(2f, 0, 0)]
        [InlineData(10f, 2, 1500)]
        [InlineData(75f, 4, 8500)]
        public void OnlyFinishedStagesCanBeClaimedAndAllFourFinishTheAchievement(float value, int cups, int reward)
        {
            // Progress is set before the list opens. The loop then claims at most five times, more
            // than the four stages, and stops once the claim button hides.
            Data(3).nowValue = value;
            var row = OpenAchievements(3);
            for (int i = 0; i < 5 && row.getButton.gameObject.activeSelf; i++)
            {
                row.getButton.onClick.Invoke();
                Player.Run(0.5f);
            }

            Assert.False(row.getButton.gameObject.activeSelf);
            // With 2, no stage is finished. With 10, two stages are claimed for 1500 in total.
            // With 75, all four are claimed for 8500.
            Assert.Equal(cups, row.cupImages.Count(c => c.gameObject.activeSelf));
            Assert.Equal(5500 + reward, User.money);
            // nowStage points one past the claimed stages but stops at stage 4. For example, 2
            // cups leaves "achievement3_stage3", and 4 cups stays on "achievement3_stage4".
            Assert.Equal("achievement3_stage" + System.Math.Min(cups + 1, 4), Data(3).nowStage);
            // Only a fully claimed achievement shows the finished mark and hides its reward
            // object.
            Assert.Equal(cups == 4, row.finishImage.gameObject.activeSelf);
            Assert.Equal(cups == 4, !row.rewardObj.activeSelf);
            Assert.Empty(Errors);
        }
    }

    public class AchievementProgressTests : GameTest
    {
        /// <summary>Managers of earlier tests were never disabled by Player.Reset: drop their game end handlers.</summary>
        public AchievementProgressTests()
        {
            // OnGameEnded is private and static, so it is cleared through reflection. If the field
            // is renamed, GetField returns null and SetValue throws.
            typeof(CarParkGameRule).GetField("OnGameEnded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        static GDEAchievementData Data(int number)
        {
            return Main.Sington().GetAchievementData("Achievement" + number);
        }

        /// <summary>A colour-box level: five areas (colours 0..4, found last first) and boxes of the given colours.</summary>
        static CarParkGameRule PlayColourBoxes(params int[] boxes)
        {
            System.Action<GameObject> areas = step =>
            {
                var mode = step.AddComponent<ForkliftMode>();
                mode.forkliftBoxAreas = new System.Collections.Generic.List<ForkliftBoxArea>();
                // Five timers, one for each area created below.
                mode.forkliftBoxAreasTime = new[] { 60f, 60f, 60f, 60f, 60f };
                // Counting down creates Area4 first and Area0 last.
                for (int id = 4; id >= 0; id--)
                {
                    var area = new GameObject("Area" + id);
                    area.transform.SetParent(step.transform, false);
                    ForkliftTests.Area(area, id, 4);
                }
            };
            // Registers the crane challenge's first level with the start step, then a step holding
            // the requested boxes, then the areas step above. Levels.Play then loads it as level
            // 1.
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftChallenge, "ConstructionCrane_Level1"), Levels.Start, ForkliftTests.Boxes(boxes), areas);
            var rule = Levels.Play(GDEModeDataDataKeys.Mode_ForkliftChallenge, 1);
            Player.Run(1);
            return rule;
        }

        static void Deliver(params int[] boxes)
        {
            var all = Object.FindObjectsOfType<ForkliftBox>();
            var areas = Object.FindObjectsOfType<ForkliftBoxArea>();
            // Boxes are chosen by index into FindObjectsOfType. Each one is dropped on the area
            // whose id equals the box's id, so every delivery matches its colour.
            foreach (int i in boxes) ForkliftTests.Drop(all[i], areas.First(a => a.id == all[i].id));
            Player.Run(0.5f);
        }

        [Fact]
        public void TheBoxesOfALevelCountIntoTheBoxAchievementsWhenThePlayerLeavesIt()
        {
            // Boxes of colours 0, 0 and 1, all three delivered.
            var rule = PlayColourBoxes(0, 0, 1);
            Deliver(0, 1, 2);

            // The level is left through the pause menu rather than won; the counts must still be
            // saved.
            Levels.Click(rule.uiCtrl.GetNowModeUI(), "PauseButton");
            Levels.Click(rule.uiCtrl.GetNowModeUI(), "Pause/Menu");
            Player.Run(1);

            Restart();
            // Achievement7 counts every delivered box, giving 3. Achievement8 counts the two
            // colour-0 boxes.
            Assert.Equal(3f, Data(7).nowValue);
            Assert.Equal(2f, Data(8).nowValue);
            // On failure, the message shows the first four errors.
            Assert.True(Errors.Count == 0, string.Join("\n----\n", Errors.Take(4)));
        }

        [Theory]
        [InlineData(1, 1f)]
        [InlineData(3, 3f)]
        [InlineData(4, 4f)]
        public void TheColourAchievementCountsTheColourOfItsStage(int stage, float counted)
        {
            Data(8).nowStage = "achievement8_stage" + stage;
            // The colours appear as one 0, one 1, three 2s and four 3s. The expected counts fit
            // stage n counting colour n - 1: stage 1 gives 1, stage 3 gives 3, stage 4 gives 4.
            var rule = PlayColourBoxes(0, 1, 2, 2, 2, 3, 3, 3, 3);
            Deliver(0, 1, 2, 3, 4, 5, 6, 7, 8);

            // OnGarage ends the level directly, without the pause-menu clicks of the previous
            // test.
            rule.OnGarage();

            Assert.Equal(counted, Data(8).nowValue);
            // Achievement7 counts all nine boxes, whatever Achievement8's stage is.
            Assert.Equal(9f, Data(7).nowValue);
        }

        [Theory]
        [InlineData(3, 5)]
        [InlineData(5, 3)]
        public void EachLevelAddsItsCountsOnceAndTheBestRunIsKept(int first, int second)
        {
            Levels.Register(Levels.Path(GDEModeDataDataKeys.Mode_ForkliftLevel, "Level1"), Levels.Start);
            foreach (int rings in new[] { first, second })
            {
                var rule = Levels.Play(GDEModeDataDataKeys.Mode_ForkliftLevel, 1);
                var manager = AchievementManager.GetSington();
                // Each run feeds the manager's three counters and then ends the game twice. The
                // second OnGameEnd must not add anything again.
                manager.SmallCarModeCheckpointNumber = rings;
                manager.planeModeStarNumber = 2;
                manager.truckModeRunDistance = 1.5f;
                rule.OnGameEnd();
                rule.OnGameEnd();
            }

            // Rings 3 and 5 add up to 8 in Achievement9, while Achievement10 keeps the best run,
            // 5, in either order. Stars 2 + 2 give 4, and distance 1.5 + 1.5 gives 3.
            Assert.Equal(8f, Data(9).nowValue);
            Assert.Equal(5f, Data(10).nowValue);
            Assert.Equal(4f, Data(3).nowValue);
            Assert.Equal(3f, Data(5).nowValue);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData("0.99", 0.99f)]
        [InlineData("bus3_4.99", 4.99f)]
        public void SpentCashAndRealMoneyCountIntoTheirAchievements(string purchase, float dollars)
        {
            // The 1000 earned lets the 300 spend go through. Only the 300 actually spent reaches
            // Achievement11.
            Main.EarnMoney(1000);
            Main.Sington().SpendCash(300);
            // A bare price and a price after a prefix ending in an underscore both yield the
            // dollar amount in Achievement12, compared to three decimal places.
            AchievementManager.GetSington().StoreValue_SpendRealMoneyNumber(purchase);

            Assert.Equal(300f, Data(11).nowValue);
            Assert.Equal(dollars, Data(12).nowValue, 3);
        }
    }
}
