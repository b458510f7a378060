/*
 * Exercises the garage's ad, rate-us, more-games and remove-ads widgets, and a forklift level's
 * skip button. It checks what the player sees and receives as reward-ad readiness is switched
 * through SDKManager's test hook. Each test that makes an ad ready sets readiness back to false
 * before it ends. Promotions are switched off in the constructor, and the one test that turns them
 * on turns them off again. Receiver stands in for a locked item: WatchAdUnLock gets its GameObject
 * and two method names, and the counters show which method was reached.
 */
using System.Linq;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class AdTests : GarageTest
    {
        public AdTests()
        {
            PromotSystem.PromotSystemManagers.Instance().enablePromot = false;
        }

        class Receiver : MonoBehaviour
        {
            public int bought, watched;
            void Buy() { bought++; }
            /// <summary>
            /// Buy and Watched are reached only by the names passed to AddInfo, so renaming either
            /// one breaks the test.
            /// </summary>
            void Watched() { watched++; }
        }

        [Fact]
        public void AnAdOfferWithoutAnAdSaysSoAndAWatchedAdSendsTheReward()
        {
            var receiver = new GameObject("Item").AddComponent<Receiver>();
            var offer = Find<WatchAdUnLock>("WatchAdUnLock");
            offer.AddInfo(receiver.gameObject, "Unlock the wheel", "800", "Buy", "Watched");
            Player.Run(0.5f);

            // No reward ad is ready yet, so the button shows the no-ad sprite, an info message
            // appears and Watched is never called.
            Click(offer, "Body/WatchAd");
            Assert.Same(offer.noad, offer.buttonimage.sprite);
            Assert.Equal("No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.", InfoShown());
            Assert.Equal(0, receiver.watched);

            SDKManager.Instance().TestSetRewardAdReady(true);
            // Readiness becomes visible one frame later, when the button swaps to the ad sprite.
            Player.Step();
            Assert.Same(offer.havead, offer.buttonimage.sprite);
            Click(offer, "Body/WatchAd");
            // One second of play lets the reward arrive, after which the offer hides itself.
            Player.Run(1);
            SDKManager.Instance().TestSetRewardAdReady(false);

            Assert.Equal(1, receiver.watched);
            Assert.False(offer.gameObject.activeSelf);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(false, 5000)]
        [InlineData(true, 5300)]
        public void AnAdButtonShowsWhetherAnAdIsReadyAndAWatchedAdGivesCoins(bool adReady, int money)
        {
            var gain = Find<WatchADGainCoin>("WatchADGainCoin");
            var states = gain.GetComponentInChildren<WatchAdWitchTwoStates_FlyReward>();
            SDKManager.Instance().TestSetRewardAdReady(adReady);
            Player.Step();

            Click(gain, "WatchAd");

            Assert.Equal(adReady, states.availableObject.activeSelf);
            Assert.Equal(!adReady, states.noAvailableObject.activeSelf);
            // 5000 is this fixture's starting money; a watched ad adds 300, giving 5300.
            Assert.Equal(money, User.money);
            // Only the no-ad case shows a message; the ready case shows none, which reads as null.
            Assert.Equal(adReady ? null : "Please check you internet connection!", InfoShown());
            Assert.Equal(adReady, gain.animoney.activeSelf);
            // The coin animation appears only after a reward and has hidden again within a second.
            Player.Run(1);
            Assert.False(gain.animoney.activeSelf);
            SDKManager.Instance().TestSetRewardAdReady(false);
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RemoveAdsOpensTheShopOnlyWhileAdsAreOn(bool adsRemoved)
        {
            if (adsRemoved) SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
            // The Garage scene is loaded after interstitials have been switched off, so the button
            // starts out in the ads-removed state.
            SceneManager.LoadScene("Garage");
            Player.Step();
            var button = Object.FindObjectOfType<RemoveAdButton>();

            // A null pointer event is passed; the button's response must not depend on it.
            button.OnPointerUp(null);
            Player.Step();

            Assert.Equal(!adsRemoved, WidgetManager.Instance.GetWidget(WidgetName.ShopPanle) != null);
            // With ads removed, the shop panel stays closed and the button is dimmed to a red
            // value of 0.5, compared with 1 otherwise.
            Assert.Equal(adsRemoved ? 0.5f : 1f, button.GetComponent<Image>().color.r);
        }

        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 2)]
        public void SkipLevelShowsOnlyWithAnAdAndAWatchedAdMovesToTheNextLevel(bool adReady, int level)
        {
            const GDEModeDataDataKeys mode = GDEModeDataDataKeys.Mode_ForkliftLevel;
            Levels.Register(Levels.Path(mode, "Level1"), Levels.Start);
            Levels.Play(mode, 1);
            var skip = Object.FindObjectOfType<SkipLevelButton>();
            SDKManager.Instance().TestSetRewardAdReady(adReady);
            Player.Step();

            // The skip button is scaled to one when an ad is ready and to zero otherwise.
            Assert.Equal(adReady ? Vector3.one : Vector3.zero, skip.transform.localScale);
            // With an ad ready, a click moves play to level 2 and unlocks it. Without one, play
            // stays on level 1 and level 2 stays locked.
            if (adReady) skip.GetComponent<Button>().onClick.Invoke();
            SDKManager.Instance().TestSetRewardAdReady(false);

            Assert.Equal(level, Main.Sington().GetNowModeData().nowlevel);
            Assert.Equal(adReady, Main.Sington().GetNowModeLevelData(2).isunlock);
        }

        [Fact]
        public void RateUsShowsOnceOpensTheStoreAndNeverShowsAgainAfterRating()
        {
            var example = Find<RateUsExample>("RateUs");

            Click(example, "");
            // Two clicks must still open only one rate panel. Choosing Rate opens the store page,
            // and the panel is gone a frame later.
            Click(example, "");
            Assert.Single(Object.FindObjectsOfType<RateUsManager>());
            Click(Object.FindObjectOfType<RateUsManager>(), "Rate");
            Assert.Equal("market://search?q=pub:ZallalinGames", Application.lastOpenedURL);
            Player.Step();
            Assert.Null(Object.FindObjectOfType<RateUsManager>());

            // After rating, Show opens nothing, even two frames later. Reset clears that state, so
            // the next Show opens the panel again.
            example.Show();
            Player.Step();
            Player.Step();
            Assert.Null(Object.FindObjectOfType<RateUsManager>());
            example.Reset();
            example.Show();
            Player.Step();
            Assert.NotNull(Object.FindObjectOfType<RateUsManager>());
            Assert.Empty(Errors);
        }

        [Fact]
        public void MoreGamesOpensThePublisherPageAndItsIconPlaysWhileAPromotionIsOn()
        {
            // Passes a null pointer event; only the opened store page is checked.
            Find<MoreGameButton_G>("MoreGames").OnPointerUp(null);
            Assert.Equal("market://search?q=pub:ZallalinGames", Application.lastOpenedURL);

            var icon = Find<MoreGameAnimation>("MoreGames");
            // With promotions off, the icon shows its idle object.
            Assert.True(icon.noObject.activeSelf);
            Assert.False(icon.hasObject.activeSelf);

            PromotSystem.PromotSystemManagers.Instance().enablePromot = true;
            Player.Step();
            Assert.True(icon.hasObject.activeSelf);
            // The animation starts on frame 0, shows frame 1 after 0.15 s and frame 0 again after
            // 0.35 s in total.
            Assert.Same(icon.yoAnimation.frames[0], icon.yoAnimation.image.sprite);
            Player.Run(0.15f);
            Assert.Same(icon.yoAnimation.frames[1], icon.yoAnimation.image.sprite);
            Player.Run(0.2f);
            Assert.Same(icon.yoAnimation.frames[0], icon.yoAnimation.image.sprite);
            PromotSystem.PromotSystemManagers.Instance().enablePromot = false;
            Assert.Empty(Errors);
        }

        static T Make<T>(string name, params System.Type[] with) where T : Component
        {
            // T is added to an object that already carries the listed components.
            var go = new GameObject(name, with);
            return go.AddComponent<T>();
        }

        [Fact]
        public void ADisabledTwoStateButtonCannotBeUsedUntilEnabledAgain()
        {
            var button = Make<TwoStateButton>("Control", typeof(Image), typeof(Button));

            // ChangeToDisable(true) turns off the Button component itself, which shows through
            // isActiveAndEnabled; false turns it back on.
            button.ChangeToDisable(true);
            Assert.False(button.GetComponent<Button>().isActiveAndEnabled);
            button.ChangeToDisable(false);
            Assert.True(button.GetComponent<Button>().isActiveAndEnabled);
        }
    }
}
