using System.Collections.Generic;
using DarkTonic.MasterAudio;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameTest
    {
        static GameObject[] Ticks()
        {
            return new[] { new GameObject("Tick1"), new GameObject("Tick2"), new GameObject("Tick3") };
        }

        [Fact]
        public void ChoosingTheSecondSchemeSavesItAndANewChooserReadsItBack()
        {
            var ticks = Ticks();
            var chooser = new GameObject("CtrlChoose").AddComponent<CtrlChoose>();
            chooser.yess = ticks;
            Player.Step();

            chooser.Choose2();

            Assert.Equal(1, PlayerPrefs.GetInt("CtrlType"));
            Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(ticks, t => t.activeSelf));
            Restart();
            var newTicks = Ticks();
            var again = new GameObject("CtrlChoose").AddComponent<CtrlChoose>();
            again.yess = newTicks;
            Player.Step();
            Assert.Equal(1, again.nowChoose);
            Assert.True(newTicks[1].activeSelf);
            Assert.Empty(Errors);
        }

        static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }

        static void StartOnTheCover()
        {
            CityScene.hasLoadCity = false;
            Host.GameScenes.Register();
            SceneManager.LoadScene(0);
            Player.Step();
        }

        [Fact]
        public void TheGameStartsOnTheCoverAndThePlayerReachesTheGarageThroughTheLoadingScreenAndBack()
        {
            StartOnTheCover();
            Player.Step();
            var cover = Object.FindObjectOfType<Cover>();
            Assert.True(cover.transform.localScale.x < 1f);
            Player.Run(0.5f);
            Assert.Equal(Vector3.one, cover.transform.localScale);
            var main = Object.FindObjectOfType<Main>();
            Assert.Equal(5000, main.GetUserData().money);
            Assert.True(SceneManager.GetSceneByName("CraneCity").isLoaded);

            var shown = new List<string>();
            System.Action<Scene, LoadSceneMode> onLoaded = (scene, mode) => shown.Add(scene.name);
            SceneManager.sceneLoaded += onLoaded;
            Loading.LoadScene(SRScenes.Garage.name, SRScenes.Loading.name);
            Player.Run(1f);
            Assert.Equal("Garage", ActiveScene);
            Loading.LoadScene(SRScenes.Spalsh_CG.name, SRScenes.Loading.name);
            Player.Run(1f);
            SceneManager.sceneLoaded -= onLoaded;
            Assert.Equal(new[] { "Loading", "Garage", "Loading", "Spalsh_CG" }, shown);
            Assert.NotNull(Object.FindObjectOfType<Cover>());
            Assert.Same(main, Object.FindObjectOfType<Main>());
            Assert.Single(Object.FindObjectsOfType<CityScene>());
            Assert.Empty(Errors);
        }

        [Fact]
        public void ChangeSceneLoadsTheSceneOnlyAfterItsTime()
        {
            StartOnTheCover();

            ChangeScene.StartChange(SRScenes.Garage.name, 2f);
            Player.Run(1.9f);
            Assert.Equal("Spalsh_CG", ActiveScene);
            Player.Run(0.2f);
            Assert.Equal("Garage", ActiveScene);
            Assert.Empty(Errors);
        }

        [Fact]
        public void TheLoadingTipsFadeInAndTakeTurns()
        {
            var tips = new GameObject("Tips").AddComponent<ChangeTips>();
            tips.tipsImage = new GameObject("Image").AddComponent<Image>();
            tips.strs = new string[3];
            tips.tipsSprite = new[] { new Sprite(), new Sprite(), new Sprite() };
            Player.Step();
            int first = System.Array.IndexOf(tips.tipsSprite, tips.tipsImage.sprite);
            Assert.True(tips.tipsImage.color.a < 1f);

            Player.Run(1f);
            Assert.Equal(1f, tips.tipsImage.color.a);
            for (int i = 1; i <= 3; i++)
            {
                Player.Run(2f);
                Assert.Same(tips.tipsSprite[(first + i) % 3], tips.tipsImage.sprite);
            }
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(null, false)]
        [InlineData("Cover", true)]
        [InlineData("InGame", false)]
        public void TheMenuMusicStartsUnlessItAlreadyPlays(string playing, bool keepsItsClip)
        {
            MasterAudio.StopAllPlaylists();
            if (playing != null)
            {
                MasterAudio.StartPlaylist(playing);
                MasterAudio.TriggerPlaylistClip("Track2");
            }

            StartOnTheCover();
            Player.Run(0.5f);

            var music = MasterAudio.OnlyPlaylistController;
            Assert.Equal(PlaylistController.PlaylistStates.Playing, music.PlaylistState);
            Assert.Equal("Cover", music.PlaylistName);
            Assert.Equal(keepsItsClip ? "Track2" : null, music.CurrentClipName);
            MasterAudio.StopAllPlaylists();
        }

        static AudioSource Speaker()
        {
            var speaker = new GameObject("Speaker").AddComponent<SoundOpenClose>();
            speaker.audioSource = new List<AudioSource>();
            var source = new GameObject("Source").AddComponent<AudioSource>();
            source.transform.SetParent(speaker.transform, false);
            return source;
        }

        [Fact]
        public void TheSettingsButtonOpensThePanelWhereSoundIsTurnedOffForGoodAndOnAgain()
        {
            Host.GameScenes.Register();
            var button = new GameObject("SettingBtn").AddComponent<SettingBtn>();
            var source = Speaker();
            Player.Run(1.5f);
            Assert.True(source.enabled);

            button.goSetting();
            Player.Step();
            var panel = WidgetManager.Instance.GetWidget(WidgetName.SettingPanel).GetComponent<SoundSetting>();
            panel.ToggleSound();
            Assert.False(source.enabled);
            Assert.False(panel.soundOnObj.activeSelf);
            Assert.True(panel.soundOffObj.activeSelf);
            button.goSetting();
            Player.Run(0.5f);
            Assert.Null(WidgetManager.Instance.GetWidget(WidgetName.SettingPanel));

            Restart();
            Host.GameScenes.Register();
            source = Speaker();
            Player.Run(1.5f);
            Assert.False(source.enabled);
            new GameObject("SettingBtn").AddComponent<SettingBtn>().goSetting();
            Player.Step();
            panel = WidgetManager.Instance.GetWidget(WidgetName.SettingPanel).GetComponent<SoundSetting>();
            Assert.True(panel.soundOffObj.activeSelf);
            panel.ToggleSound();
            Assert.True(source.enabled);
            Assert.True(panel.soundOnObj.activeSelf);
            Assert.Empty(Errors);
        }
    }
}
