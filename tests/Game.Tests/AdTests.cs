using System.Linq;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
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
            void Watched() { watched++; }
        }

        static T Make<T>(string name, params System.Type[] with) where T : Component
        {
            var go = new GameObject(name, with);
            return go.AddComponent<T>();
        }

        [Fact]
        public void AnAdOfferWithoutAnAdSaysSoAndAWatchedAdSendsTheReward()
        {
            var receiver = Make<Receiver>("Item");
            var offer = Make<WatchAdUnLock>("WatchAdUnLock", typeof(UITween));
            offer.info = Make<Text>("Info");
            offer.itembuyText = Make<Text>("ItemBuy");
            offer.buttonimage = Make<Image>("Watch");
            offer.noad = new Sprite();
            offer.havead = new Sprite();
            Player.Step();
            offer.AddInfo(receiver.gameObject, "Unlock the wheel", "800", "Buy", "Watched");
            Player.Step();

            offer.OnWatchAd();
            Player.Step();
            Assert.Same(offer.noad, offer.buttonimage.sprite);
            Assert.Equal("No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.", InfoShown());
            Assert.Equal(0, receiver.watched);

            SDKManager.Instance().TestSetRewardAdReady(true);
            Player.Step();
            Assert.Same(offer.havead, offer.buttonimage.sprite);
            offer.OnWatchAd();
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
            var gain = Make<WatchADGainCoin>("WatchADGainCoin");
            gain.animoney = new GameObject("AniMoney", typeof(UITween));
            gain.animoney.GetComponent<UITween>().tweenId = "animoney";
            gain.animoney.SetActive(false);
            var button = new GameObject("WatchAd");
            button.SetActive(false);
            var states = button.AddComponent<WatchAdWitchTwoStates_FlyReward>();
            states.availableObject = new GameObject("Available");
            states.noAvailableObject = new GameObject("NoAvailable");
            var noAd = button.AddComponent<NoADAvailable>();
            states.onNoAvailable.AddListener(noAd.OnClick);
            states.OnReward.AddListener(() => gain.GainCount(300));
            SDKManager.Instance().TestSetRewardAdReady(adReady);
            button.SetActive(true);
            Player.Step();

            states.OnClickWatchVideo();
            Player.Step();

            Assert.Equal(adReady, states.availableObject.activeSelf);
            Assert.Equal(!adReady, states.noAvailableObject.activeSelf);
            Assert.Equal(money, User.money);
            Assert.Equal(adReady ? null : "Please check you internet connection!", InfoShown());
            Assert.Equal(adReady, gain.animoney.activeSelf);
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
            var button = Make<RemoveAdButton>("RemoveAd", typeof(Image));
            Player.Step();

            button.OnPointerUp(null);
            Player.Step();

            Assert.Equal(!adsRemoved, WidgetManager.Instance.GetWidget(WidgetName.ShopPanle) != null);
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
            var skip = Make<SkipLevelButton>("SkipLevel");
            SDKManager.Instance().TestSetRewardAdReady(adReady);
            Player.Step();

            Assert.Equal(adReady ? Vector3.one : Vector3.zero, skip.transform.localScale);
            if (adReady) skip.OnClick();
            SDKManager.Instance().TestSetRewardAdReady(false);

            Assert.Equal(level, Main.Sington().GetNowModeData().nowlevel);
            Assert.Equal(adReady, Main.Sington().GetNowModeLevelData(2).isunlock);
        }

        [Fact]
        public void RateUsShowsOnceAndNeverAgainAfterNever()
        {
            var example = Make<RateUsExample>("RateUsExample");

            example.Show();
            example.Show();
            Player.Step();
            Assert.Single(Object.FindObjectsOfType<RateUsManager>());
            Click(Object.FindObjectOfType<RateUsManager>(), "Never");
            Player.Step();
            Assert.Null(Object.FindObjectOfType<RateUsManager>());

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
            Make<MoreGameButton_G>("MoreGames").OnPointerUp(null);
            Assert.Equal("market://search?q=pub:ZallalinGames", Application.lastOpenedURL);

            var icon = Make<MoreGameAnimation>("MoreGameAnimation");
            icon.hasObject = new GameObject("Has");
            icon.noObject = new GameObject("No");
            icon.timeDuration = 2;
            icon.yoAnimation = Make<UiAnimation>("Yo");
            icon.yoAnimation.image = Make<Image>("Frames");
            icon.yoAnimation.frames = new[] { new Sprite(), new Sprite() };
            var shake = new GameObject("Shake", typeof(UITween));
            shake.GetComponent<UITween>().tweenId = "melteviaShake";
            shake.SetActive(false);
            Player.Step();
            Assert.True(icon.noObject.activeSelf);
            Assert.False(icon.hasObject.activeSelf);

            PromotSystem.PromotSystemManagers.Instance().enablePromot = true;
            Player.Step();
            Assert.True(icon.hasObject.activeSelf);
            Assert.Same(icon.yoAnimation.frames[0], icon.yoAnimation.image.sprite);
            Player.Run(0.15f);
            Assert.Same(icon.yoAnimation.frames[1], icon.yoAnimation.image.sprite);
            Player.Run(0.2f);
            Assert.True(shake.activeSelf);
            PromotSystem.PromotSystemManagers.Instance().enablePromot = false;
            Assert.Empty(Errors);
        }

        [Fact]
        public void ADisabledTwoStateButtonCannotBeUsedUntilEnabledAgain()
        {
            var button = Make<TwoStateButton>("Control", typeof(Image), typeof(Button));

            button.ChangeToDisable(true);
            Assert.False(button.GetComponent<Button>().isActiveAndEnabled);
            button.ChangeToDisable(false);
            Assert.True(button.GetComponent<Button>().isActiveAndEnabled);
        }
    }
}
