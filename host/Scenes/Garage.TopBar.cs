// The garage's top bar: currency and menu buttons with their red dots, the settings, daily bonus, achievements and shop panels.
using System.Collections.Generic;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class GameScenes
    {
        /// <summary>
        /// Builds the top bar at the scene root. It holds the currency texts, the three top buttons
        /// with their panels, the red-dot check and the daily button.
        /// </summary>
        static partial void GarageTopBar()
        {
            var bar = Part<TopBarW>("TopBar", null);
            bar.cashText = Part<Text>("Cash", bar.transform);
            bar.goldText = Part<Text>("Gold", bar.transform);
            bar.tokenKeyText = Part<Text>("TokenKey", bar.transform);
            Part<UITween>("MainBack", bar.transform).tweenId = "MainBack";

            var top = Part<TopPanel>("TopPanel", bar.transform);
            top.settingButton = TopButton("SettingButton", top.transform);
            top.dailyButton = TopButton("DailyButton", top.transform);
            top.achievementButton = TopButton("AchievementButton", top.transform);
            // topButtons gets the three buttons in the order setting, daily, achievement.
            bar.topButtons.AddRange(new[] { top.settingButton, top.dailyButton, top.achievementButton });
            // The currency buttons are built with no listeners.
            top.cashButton = Click("CashButton", top.transform, null);
            top.diamondButton = Click("DiamondButton", top.transform, null);
            top.tokenKeyButton = Click("TokenKeyButton", top.transform, null);

            top.settingPanel = Part<SoundSetting>("SettingPanel", top.transform);
            top.settingPanel.gameObject.AddComponent<UITween>().tweenId = "TopSettingPanel";
            Click("Back", top.settingPanel.transform, top.settingPanel.OnBack);
            SoundToggle(top.settingPanel);
            top.dailyPanel = DailyBonus("DailyPanel", top.transform);
            // Each top panel gets its own tween id: TopSettingPanel, TopDailyPanel,
            // TopAchievementPanel, TopShopPanel.
            top.dailyPanel.gameObject.AddComponent<UITween>().tweenId = "TopDailyPanel";
            top.achievementPanel = AchievementPanel("AchievementPanel", top.transform);
            // The achievements panel starts hidden, while the other panels stay active.
            top.achievementPanel.gameObject.SetActive(false);
            // Closing this shop goes back through the top panel, using top.OnPanelBack, rather
            // than closing the shop itself.
            top.shopPanel = ShopPanel("ShopPanel", top.transform, top.OnPanelBack);
            top.shopPanel.gameObject.AddComponent<UITween>().tweenId = "TopShopPanel";

            var check = Part<TopButtonsRedPointCheck>("TopButtonsRedPointCheck", bar.transform);
            check.settingButton = top.settingButton;
            check.dailyButton = top.dailyButton;
            check.achievementButton = top.achievementButton;
            // The red-dot check holds all three buttons, but only the settings button's click also
            // calls OnSettingClick.
            top.settingButton._button.onClick.AddListener(check.OnSettingClick);

            var daily = Part<DailyBtn>("DailyBtn", bar.transform);
            daily.gameObject.AddComponent<Button>().onClick.AddListener(daily.goDaily);
        }

        static partial void TopBarPrefabs()
        {
            Resources.Register("UIPrefab/" + WidgetName.DailyPanel, () =>
            {
                var panel = Part<_DailyPanelW>("DailyPanel", null);
                panel.gameObject.AddComponent<UITween>().tweenId = "DailyPanelW";
                Click("Close", panel.transform, panel.onClose);
                // The daily prefab puts a fresh DailyBonus inside its panel, named DailyBonus to
                // set it apart from the top bar's DailyPanel.
                DailyBonus("DailyBonus", panel.transform);
                return panel.gameObject;
            });
            Resources.Register("UIPrefab/AchievementItem", () =>
            {
                var item = Part<AchievementItem>("AchievementItem", null);
                item.gameObject.AddComponent<RectTransform>();
                item.name = Part<Text>("Name", item.transform);
                item.describe = Part<Text>("Describe", item.transform);
                item.rewardObj = Part("Reward", item.transform);
                item.rewardText = Part<Text>("RewardText", item.rewardObj.transform);
                item.sliderImage = Part<Image>("Slider", item.transform);
                item.iconIamge = Part<Image>("Icon", item.transform);
                item.getButton = Click("Get", item.transform, null);
                item.waitButton = Click("Wait", item.transform, null);
                item.cupImages = new Image[4];
                // There are four cup Images, Cup1 to Cup4.
                for (int i = 0; i < item.cupImages.Length; i++) item.cupImages[i] = Part<Image>("Cup" + (i + 1), item.transform);
                item.finishImage = Part<Image>("Finish", item.transform);
                item.numberText = Part<Text>("Number", item.transform);
                return item.gameObject;
            });
        }

        /// <summary>A top bar button: its click, the red dot and the mark shown while chosen.</summary>
        static ThreeStateButton TopButton(string name, Transform parent)
        {
            var button = Part<ThreeStateButton>(name, parent);
            // The button's Button component sits on the same object, and it is what the red-dot
            // check later listens on.
            button._button = button.gameObject.AddComponent<Button>();
            button.redPoint = Part<Image>("RedPoint", button.transform);
            button.selectedObj = Part("SelectedImage", button.transform);
            return button;
        }

        /// <summary>The daily bonus: the coins it credits, and the button that asks for the video bonus.</summary>
        static DailyBonusControl DailyBonus(string name, Transform parent)
        {
            var bonus = Part<DailyBonusControl>(name, parent);
            bonus.gainCoin = Part<GainCoin>("GainCoin", bonus.transform);
            // Claim and WatchAd call the bonus's own handlers. The GainCoin child is the bonus's
            // gainCoin.
            Click("Claim", bonus.transform, bonus.OnClickGetRewards);
            Click("WatchAd", bonus.transform, bonus.OnClickWatchAd);
            return bonus;
        }

        /// <summary>The achievements panel: the list its rows are made in, the cup count and the close button.</summary>
        static AchievementPanel AchievementPanel(string name, Transform parent)
        {
            var panel = Part<AchievementPanel>(name, parent);
            panel.gameObject.AddComponent<UITween>().tweenId = "TopAchievementPanel";
            // Each panel starts with its own empty list of achievement rows.
            panel.achievements = new List<AchievementItem>();
            panel.closeButton = Click("Close", panel.transform, null);
            panel.cupNumber = Part<Text>("CupNumber", panel.transform);
            panel.moveRoot = Part<RectTransform>("MoveRoot", panel.transform);
            panel.maker = Part<LevelListMaker>("List", panel.transform);
            panel.maker.parent = panel.moveRoot;
            // This loads the path that TopBarPrefabs registers. It relies on Register having
            // called RegisterPrefabs before this builder runs, which holds because Program.Main
            // calls Register before LoadScene.
            panel.maker.prefab = Resources.Load<GameObject>("UIPrefab/AchievementItem");
            return panel;
        }
    }
}
