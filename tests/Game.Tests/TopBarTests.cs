/*
 * Drives the garage top bar. It checks that each button shows its panel, hides the previous one
 * and marks its own button as selected. OnPanelBack clears the shown panel and brings MainBack
 * back. The daily and achievement buttons appear only after a completed level, and the daily bonus
 * pays only once across a restart. CompleteALevelAndReturn reloads the garage, so the tests read
 * Top again afterwards instead of keeping the old panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>The garage's top bar, as the host builds it.</summary>
    public abstract class TopBarTest : GarageTest
    {
        /// <summary>
        /// Found again on each read, so it returns the panel of the currently loaded garage.
        /// </summary>
        protected TopPanel Top { get { return Object.FindObjectOfType<TopPanel>(); } }

        protected static void Press(ThreeStateButton button)
        {
            button._button.onClick.Invoke();
            // Half a second lets the panel switch finish before the caller asserts.
            Player.Run(0.5f);
        }

        protected static GameObject MainBack()
        {
            // Transform.Find also reaches an inactive MainBack, which GameObject.Find would miss.
            return GameObject.Find("TopBar").transform.Find("MainBack").gameObject;
        }

        /// <summary>Marks a level completed, as winning it does, and comes back to the garage.</summary>
        protected static void CompleteALevelAndReturn()
        {
            Main.Sington().GetNowModeLevelData("Forklift_Level1").isCompleted = true;
            SceneManager.LoadScene("Garage");
            // Two frames pass so the reloaded garage is in place before the caller looks up Top
            // again.
            Player.Step();
            Player.Step();
        }
    }

    public class TopBarTests : TopBarTest
    {
        [Fact]
        public void EachTopButtonShowsItsPanelAndHidesTheOneBeforeAndBackBringsMainBack()
        {
            var top = Top;
            Player.Run(0.5f);
            Assert.False(top.shopPanel.gameObject.activeSelf);
            Assert.True(MainBack().activeSelf);

            Press(top.settingButton);
            Assert.True(top.settingPanel.gameObject.activeSelf);
            Assert.True(top.settingButton.selectedObj.activeSelf);
            Assert.False(MainBack().activeSelf);

            // The cash button opens the shop and hides the settings panel that was open, as well
            // as its selected mark.
            top.cashButton.onClick.Invoke();
            Player.Run(0.5f);
            Assert.True(top.shopPanel.gameObject.activeSelf);
            Assert.False(top.settingPanel.gameObject.activeSelf);
            Assert.False(top.settingButton.selectedObj.activeSelf);

            CompleteALevelAndReturn();
            top = Top;
            // Achievements open only on the reloaded top bar after a completed level, and the
            // daily panel stays hidden.
            Press(top.achievementButton);
            Assert.True(top.achievementPanel.gameObject.activeSelf);
            Assert.False(top.dailyPanel.gameObject.activeSelf);
            Assert.True(top.achievementButton.selectedObj.activeSelf);
            Assert.False(top.dailyButton.selectedObj.activeSelf);

            // The token key button also opens the shop and hides the achievement panel.
            top.tokenKeyButton.onClick.Invoke();
            Player.Run(0.5f);
            Assert.True(top.shopPanel.gameObject.activeSelf);
            Assert.False(top.achievementPanel.gameObject.activeSelf);

            NotificationCenter.DefaultCenter.PostNotification(null, "OnPanelBack");
            Player.Run(0.5f);
            Assert.False(top.shopPanel.gameObject.activeSelf);
            // Back leaves no panel shown and brings MainBack back.
            Assert.Null(top.nowShowPanel);
            Assert.True(MainBack().activeSelf);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheDailyAndAchievementButtonsWaitForTheFirstCompletedLevelThenOpenTheDailyBonusOnce()
        {
            var top = Top;
            // Both buttons are hidden before any level has been completed.
            Assert.False(top.dailyButton.gameObject.activeSelf);
            Assert.False(top.achievementButton.gameObject.activeSelf);

            CompleteALevelAndReturn();
            top = Top;
            Assert.True(top.dailyButton.gameObject.activeSelf);
            Assert.True(top.achievementButton.gameObject.activeSelf);
            // On the first return after a completed level, the daily panel opens by itself, and
            // half a second later cash has gone from 5000 to 5500.
            Assert.True(top.dailyPanel.gameObject.activeSelf);
            Player.Run(0.5f);
            Assert.Equal(5500, User.money);

            Restart();
            Host.GameScenes.Register();
            SceneManager.LoadScene("Garage");
            Player.Run(0.5f);
            // After a restart, the button stays but the panel does not open, and cash stays at
            // 5500, so the bonus was not paid again.
            Assert.True(Top.dailyButton.gameObject.activeSelf);
            Assert.False(Top.dailyPanel.gameObject.activeSelf);
            Assert.Equal(5500, User.money);
            Assert.Empty(Errors);
        }
    }
}
