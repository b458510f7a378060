// The first scenes: the cover, the loading screen and the city loaded beside the others; the settings panel.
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

        /// <summary>The city that CityScene loads beside the other scenes, kept across scene loads.</summary>
        public static void CraneCity()
        {
            new GameObject("CraneCity").AddComponent<CityScene>().dontDestoy = true;
        }

        static partial void StartPrefabs()
        {
            Resources.Register("UIPrefab/" + WidgetName.SettingPanel, () =>
            {
                var panel = new GameObject("SettingPanel");
                panel.AddComponent<Widget>();
                panel.AddComponent<UITween>().tweenId = "SettingPanel";
                var sound = panel.AddComponent<SoundSetting>();
                sound.soundOnObj = Part("SoundOn", panel.transform);
                sound.soundOffObj = Part("SoundOff", panel.transform);
                panel.AddComponent<CtrlChoose>().yess = new[] { Part("Tick1", panel.transform), Part("Tick2", panel.transform), Part("Tick3", panel.transform) };
                return panel;
            });
        }
    }
}
