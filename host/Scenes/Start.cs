// The first scenes: the cover, the loading screen and the city loaded beside the others; the settings panel.
using System.Collections.Generic;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class GameScenes
    {
        /// <summary>The first scene: the cover, with its "Cover" tween and the menu music.</summary>
        public static void SplashCg()
        {
            var cover = new GameObject("Cover");
            cover.AddComponent<Cover>();
            cover.AddComponent<UITween>().tweenId = "Cover";
            cover.AddComponent<BGMStayCtrl>();
            var setting = Part<SettingBtn>("SettingBtn", cover.transform);
            setting.gameObject.AddComponent<Button>().onClick.AddListener(setting.goSetting);
        }

        /// <summary>The loading screen: the loader, its animation and the tips.</summary>
        public static void Loading()
        {
            var loading = new GameObject("Loading").AddComponent<global::Loading>();
            var animate = loading.gameObject.AddComponent<LoadingAnimate>();
            animate.loading = loading;
            animate.car = Part("Car", loading.gameObject.transform).AddComponent<RectTransform>();
            var tips = loading.gameObject.AddComponent<ChangeTips>();
            tips.tipsImage = Part("Tips", loading.gameObject.transform).AddComponent<Image>();
            tips.strs = new string[3];
            tips.tipsSprite = new[] { new Sprite { name = "Tip1" }, new Sprite { name = "Tip2" }, new Sprite { name = "Tip3" } };
        }

        /// <summary>The city that CityScene loads beside the other scenes, kept across scene loads, with its sounds.</summary>
        public static void CraneCity()
        {
            var city = new GameObject("CraneCity");
            city.AddComponent<CityScene>().dontDestoy = true;
            city.AddComponent<SoundOpenClose>().audioSource = new List<AudioSource>();
            Part<AudioSource>("Ambient", city.transform);
        }

        static partial void StartPrefabs()
        {
            Resources.Register("UIPrefab/" + WidgetName.SettingPanel, () =>
            {
                var panel = new GameObject("SettingPanel");
                panel.AddComponent<Widget>();
                panel.AddComponent<UITween>().tweenId = "SettingPanel";
                SoundToggle(panel.AddComponent<SoundSetting>());
                var choose = panel.AddComponent<CtrlChoose>();
                choose.yess = new[] { Tick("Ctrl1", panel.transform, choose.Choose1), Tick("Ctrl2", panel.transform, choose.Choose2), Tick("Ctrl3", panel.transform, choose.Choose3) };
                return panel;
            });
        }

        /// <summary>The sound button of a settings panel, with the marks shown while sound is on or off.</summary>
        static void SoundToggle(SoundSetting sound)
        {
            var button = Click("Sound", sound.transform, sound.ToggleSound).transform;
            sound.soundOnObj = Part("SoundOn", button);
            sound.soundOffObj = Part("SoundOff", button);
        }

        /// <summary>A control scheme button and its tick.</summary>
        static GameObject Tick(string name, Transform parent, UnityEngine.Events.UnityAction choose)
        {
            return Part("Tick", Click(name, parent, choose).transform);
        }
    }
}
