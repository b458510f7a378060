/*
 * Starts the game from scene 0 and checks the cover, the loading screen round trip to the garage
 * and back, and the delayed scene change. It also covers the loading tips, the menu music and the
 * settings panel, whose control scheme and sound-off choice must survive a restart.
 * StartOnTheCover is the common entry point. It clears the city-loaded flag, registers the host's
 * scenes and loads build index 0, so each start rebuilds the city.
 */
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>Presses the cover's settings button and returns the settings panel it opens.</summary>
        static SoundSetting OpenSettings()
        {
            Object.FindObjectOfType<SettingBtn>().GetComponent<Button>().onClick.Invoke();
            Player.Step();
            // The settings panel is read back from the widget manager after one frame, not from
            // the button.
            return WidgetManager.Instance.GetWidget(WidgetName.SettingPanel).GetComponent<SoundSetting>();
        }

        [Fact]
        public void ChoosingTheSecondSchemeSavesItAndTheSettingsShowItAfterARestart()
        {
            StartOnTheCover();
            var panel = OpenSettings();

            Levels.Click(panel, "Ctrl2");

            // Ctrl2 saves the value 1 under CtrlType, and only its tick is shown.
            Assert.Equal(1, PlayerPrefs.GetInt("CtrlType"));
            Assert.Equal(new[] { false, true, false }, new[] { "Ctrl1/Tick", "Ctrl2/Tick", "Ctrl3/Tick" }.Select(t => panel.transform.Find(t).gameObject.activeSelf));
            Restart();
            StartOnTheCover();
            Assert.True(OpenSettings().transform.Find("Ctrl2/Tick").gameObject.activeSelf);
            Assert.Empty(Errors);
        }

        static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }

        static void StartOnTheCover()
        {
            // The flag is cleared so the start loads the city again, even after an earlier test or
            // a Restart.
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
            // One frame in, the cover is still scaled below 1. After half a second it has reached
            // full scale.
            Assert.True(cover.transform.localScale.x < 1f);
            Player.Run(0.5f);
            Assert.Equal(Vector3.one, cover.transform.localScale);
            var main = Object.FindObjectOfType<Main>();
            Assert.Equal(5000, main.GetUserData().money);
            // The cover scene also loads CraneCity alongside it.
            Assert.True(SceneManager.GetSceneByName("CraneCity").isLoaded);

            var shown = new List<string>();
            // Records every scene load in order, so the test can check that the loading scene
            // comes before each target.
            System.Action<Scene, LoadSceneMode> onLoaded = (scene, mode) => shown.Add(scene.name);
            SceneManager.sceneLoaded += onLoaded;
            Loading.LoadScene(SRScenes.Garage.name, SRScenes.Loading.name);
            Player.Run(1f);
            Assert.Equal("Garage", ActiveScene);
            Loading.LoadScene(SRScenes.Spalsh_CG.name, SRScenes.Loading.name);
            Player.Run(1f);
            SceneManager.sceneLoaded -= onLoaded;
            // Loading, then Garage, then Loading, then Spalsh_CG. Main and the single CityScene
            // must be the same objects after the round trip.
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
            // At 1.9 of the 2 seconds, the scene has not changed. By 2.1 seconds, it has.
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
            // Three empty tip strings and three new sprites, so only the sprite rotation is
            // checked.
            tips.strs = new string[3];
            tips.tipsSprite = new[] { new Sprite(), new Sprite(), new Sprite() };
            Player.Step();
            int first = System.Array.IndexOf(tips.tipsSprite, tips.tipsImage.sprite);
            // One frame in, the image is still partly transparent. After one second it is fully
            // opaque.
            Assert.True(tips.tipsImage.color.a < 1f);

            Player.Run(1f);
            Assert.Equal(1f, tips.tipsImage.color.a);
            for (int i = 1; i <= 3; i++)
            {
                Player.Run(2f);
                // Each 2 seconds, the next sprite is shown, wrapping at 3. For example, starting
                // from sprite 2, the order is 0, 1, 2.
                Assert.Same(tips.tipsSprite[(first + i) % 3], tips.tipsImage.sprite);
            }
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(null, false, "Spalsh_CG")]
        [InlineData("Cover", true, "Spalsh_CG")]
        [InlineData("InGame", false, "Spalsh_CG")]
        [InlineData("InGame", false, "Garage")]
        public void TheMenuMusicStartsUnlessItAlreadyPlays(string playing, bool keepsItsClip, string scene)
        {
            MasterAudio.StopAllPlaylists();
            if (playing != null)
            {
                MasterAudio.StartPlaylist(playing);
                MasterAudio.TriggerPlaylistClip("Track2");
            }

            Host.GameScenes.Register();
            SceneManager.LoadScene(scene);
            Player.Run(0.5f);

            var music = MasterAudio.OnlyPlaylistController;
            Assert.Equal(PlaylistController.PlaylistStates.Playing, music.PlaylistState);
            Assert.Equal("Cover", music.PlaylistName);
            Assert.Equal(keepsItsClip ? "Track2" : null, music.CurrentClipName);
            // Music is stopped again so no playlist carries over into another test.
            MasterAudio.StopAllPlaylists();
        }

        [Fact]
        public void TheSettingsButtonOpensThePanelWhereSoundIsTurnedOffForGoodAndOnAgain()
        {
            StartOnTheCover();
            Player.Run(1.5f);
            // CraneCity's AudioSource is the sound being turned off. It is enabled after 1.5
            // seconds of the normal start.
            var source = GameObject.Find("CraneCity").GetComponentInChildren<AudioSource>();
            Assert.True(source.enabled);

            var panel = OpenSettings();
            Levels.Click(panel, "Sound");
            Assert.False(source.enabled);
            Assert.False(panel.soundOnObj.activeSelf);
            Assert.True(panel.soundOffObj.activeSelf);
            // Pressing the settings button again closes the panel.
            Object.FindObjectOfType<SettingBtn>().GetComponent<Button>().onClick.Invoke();
            Player.Run(0.5f);
            Assert.Null(WidgetManager.Instance.GetWidget(WidgetName.SettingPanel));

            Restart();
            StartOnTheCover();
            Player.Run(1.5f);
            source = GameObject.Find("CraneCity").GetComponentInChildren<AudioSource>();
            // After the restart, the sound is still off before the panel is opened, so the choice
            // was saved. Clicking Sound again turns it back on.
            Assert.False(source.enabled);
            panel = OpenSettings();
            Assert.True(panel.soundOffObj.activeSelf);
            Levels.Click(panel, "Sound");
            Assert.True(source.enabled);
            Assert.True(panel.soundOnObj.activeSelf);
            Assert.Empty(Errors);
        }
    }
}
