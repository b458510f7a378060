/*
 * Drives the daily bonus panel and the top-bar red dots and checks the saved money. Starting from
 * 5000, a claim pays 500 and a watched video pays 1000, each only once per day. Reward ads are
 * made ready only around WatchAd clicks and switched off afterwards. A new day is simulated by
 * writing yesterday's date, in yyyyMMdd form, under the DailyBonusDate preference.
 */
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DailyTests : TopBarTest
    {
        /// <summary>
        /// Presses the top bar's DailyBtn and lets 0.5 s pass. Pressing it while the panel is
        /// already open closes the panel.
        /// </summary>
        static void OpenDaily()
        {
            GameObject.Find("DailyBtn").GetComponent<Button>().onClick.Invoke();
            Player.Run(0.5f);
        }

        [Fact]
        public void TheDailyPanelOpensCreditsTheDailyAndVideoCoinsOnceAndCloses()
        {
            OpenDaily();
            var panel = Object.FindObjectOfType<_DailyPanelW>();
            Assert.Equal(1, WidgetManager.Instance.nowStackSize);

            // Two claims add 500 only once, so 5000 becomes 5500. With no ad ready, WatchAd shows
            // the no-ad message and pays nothing; with an ad ready, two views add 1000 once,
            // giving 6500.
            Click(panel, "DailyBonus/Claim");
            Click(panel, "DailyBonus/Claim");
            Assert.Equal(5500, User.money);
            Click(panel, "DailyBonus/WatchAd");
            Assert.StartsWith("No Ad Available", InfoShown());
            Assert.Equal(5500, User.money);
            SDKManager.Instance().TestSetRewardAdReady(true);
            Click(panel, "DailyBonus/WatchAd");
            Click(panel, "DailyBonus/WatchAd");
            SDKManager.Instance().TestSetRewardAdReady(false);
            Assert.Equal(6500, User.money);

            OpenDaily();
            Assert.Equal(0, WidgetManager.Instance.nowStackSize);
            // panel == null uses Unity's overloaded check, which is true for the destroyed panel,
            // whereas Assert.Null would still see the managed object.
            Assert.True(panel == null);
            OpenDaily();
            Click(Object.FindObjectOfType<_DailyPanelW>(), "Close");
            Player.Run(0.5f);
            Assert.Equal(0, WidgetManager.Instance.nowStackSize);
            Assert.Null(Object.FindObjectOfType<_DailyPanelW>());

            // After a restart, marking the first forklift level completed and loading Garage
            // checks that 6500 was saved and that the scene loads without logged errors.
            Restart();
            Main.Sington().GetNowModeLevelData("Forklift_Level1").isCompleted = true;
            Host.GameScenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene("Garage");
            Player.Run(1);
            Assert.Equal(6500, User.money);
            Assert.Empty(Errors);
        }

        [Fact]
        public void OnANewDayBothBonusesComeBackAndTheSignInCountGoesUp()
        {
            var bonus = Top.dailyPanel;
            Click(bonus, "Claim");
            SDKManager.Instance().TestSetRewardAdReady(true);
            Click(bonus, "WatchAd");
            SDKManager.Instance().TestSetRewardAdReady(false);
            Assert.Equal(6500, User.money);

            // Once the date is set back a day, the video reward reads as not taken. Two claims
            // then pay 500 once more, giving 7000, and Achievement6 rises to 2.
            PlayerPrefs.SetString("DailyBonusDate", System.DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
            Assert.False(DailyBonusControl.HasGotAdsReward());
            Click(bonus, "Claim");
            Click(bonus, "Claim");

            Assert.Equal(7000, User.money);
            Assert.Equal(2f, Main.Sington().GetAchievementData("Achievement6").nowValue);
        }

        [Fact]
        public void TheRedDotsFollowTheSettingsClickTheVideoBonusAndAClaimableAchievement()
        {
            var top = Top;
            Player.Run(0.5f);
            Assert.True(top.settingButton.redPoint.gameObject.activeSelf);
            Assert.True(top.dailyButton.redPoint.gameObject.activeSelf);
            Assert.False(top.achievementButton.redPoint.gameObject.activeSelf);

            // Pressing settings and taking both bonuses clears those two dots and lights the
            // achievement dot.
            Press(top.settingButton);
            Click(top.dailyPanel, "Claim");
            SDKManager.Instance().TestSetRewardAdReady(true);
            Click(top.dailyPanel, "WatchAd");
            SDKManager.Instance().TestSetRewardAdReady(false);
            Player.Run(0.5f);

            Assert.False(top.settingButton.redPoint.gameObject.activeSelf);
            Assert.False(top.dailyButton.redPoint.gameObject.activeSelf);
            Assert.True(top.achievementButton.redPoint.gameObject.activeSelf);

            // A new day plus a Garage reload relights the daily dot on the newly found top bar.
            PlayerPrefs.SetString("DailyBonusDate", System.DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
            UnityEngine.SceneManagement.SceneManager.LoadScene("Garage");
            Player.Run(0.5f);
            Assert.True(Top.dailyButton.redPoint.gameObject.activeSelf);
            Assert.Empty(Errors);
        }
    }
}
