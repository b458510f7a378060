/*
 * Top bar that switches between the settings, daily bonus, achievement and shop panels, tracking
 * the shown one in nowShowPanel. Each click handler hides the main back button, clears the three
 * toggle buttons, hides the previously shown panel if it is a different one, then shows and
 * records the new panel. The "OnPanelBack" notification reverses this: it hides the current panel,
 * clears the selection and shows the back button again. On Start all four panels are hidden, the
 * shop opens if the scene's current panel is Shop, and the daily and achievement buttons stay
 * hidden until a completed level is found.
 */
using milaTor.Widget;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopPanel : Widget
{
    public ThreeStateButton settingButton;
    public ThreeStateButton dailyButton;
    public ThreeStateButton achievementButton;
    public Button cashButton;
    public Button diamondButton;
    public Button tokenKeyButton;


    public ShopPanel shopPanel;
    public DailyBonusControl dailyPanel;
    public SoundSetting settingPanel;
    public AchievementPanel achievementPanel;

    /// <summary>
    /// The panel treated as visible; null means none. Clicking the panel already shown skips the
    /// hide and only replays its show tween.
    /// </summary>
    public GameObject nowShowPanel;


    public static void HideMainBackButton(bool hide = true)
    {
        if (hide)
        {
            UITween.HideTween("MainBack", true);
        }
        else
        {
            UITween.ShowTween("MainBack", true);
        }


    }

    // Use this for initialization
    void Start()
    {
        // Registers this component under "OnPanelBack", the name of the handler that closes the
        // current panel.
        NotificationCenter.DefaultCenter.AddObserver(this, "OnPanelBack");

        settingButton._button.onClick.AddListener(OnSettingClick);
        dailyButton._button.onClick.AddListener(OnDailyClick);
        achievementButton._button.onClick.AddListener(OnAchievementClick);

        cashButton.onClick.AddListener(OnCashClick);
        diamondButton.onClick.AddListener(OnDaimondClick);
        tokenKeyButton.onClick.AddListener(OnTokenKeyClick);

        // All four panels are hidden before SetPanelShow may open the shop, so any opening starts
        // from a hidden state.
        settingPanel.GetComponent<UITween>().HideAllThisName();
        shopPanel.GetComponent<UITween>().HideAllThisName();
        dailyPanel.GetComponent<UITween>().HideAllThisName();
        achievementPanel.GetComponent<UITween>().HideAllThisName();

        SetPanelShow();

        CheckLevelIsCompleted();
    }

    public void CheckLevelIsCompleted()
    {
        // A stored 0 means the buttons have never been revealed; once set to 1 this whole check is
        // skipped on later starts and both buttons are left active.
        if (PlayerPrefs.GetInt("HaveShowAchievementButton", 0) == 0)
        {
            achievementButton.gameObject.SetActive(false);
            dailyButton.gameObject.SetActive(false);
            List<string> levelKeys = GDEDataExtensions.GetKeysList<GDELevelDataData>();
            // Scans every level key; the first completed level sets the flag, reveals both
            // buttons, opens the daily panel and ends the scan. If none is completed, both buttons
            // stay hidden for this session.
            for (int i = 0; i < levelKeys.Count; i++)
            {
                if (Main.Sington().GetNowModeLevelData(levelKeys[i]).isCompleted)
                {

                    PlayerPrefs.SetInt("HaveShowAchievementButton", 1);
                    achievementButton.gameObject.SetActive(true);
                    dailyButton.gameObject.SetActive(true);
                    OnDailyClick();
                    Debug.Log("CheckLevelIsCompleted");
                    break;
                }
            }


        }
    }

    public void SetPanelShow()
    {
        if (ModeScelectSceneNowPanel.GetSington().nowPanel == ModeScelectSceneNowPanel.NowPanel.Shop)
        {
            OnCashClick();
        }
    }

    public void SetAllTopButtonUnchoosed()
    {
        settingButton.SetChoosed(false);
        dailyButton.SetChoosed(false);
        achievementButton.SetChoosed(false);
    }

    public void OnAchievementClick()
    {
        HideMainBackButton(true);
        SetAllTopButtonUnchoosed();
        achievementButton.SetChoosed(true);
        if (nowShowPanel != null && (nowShowPanel != achievementPanel.gameObject))
        {
            nowShowPanel.GetComponent<UITween>().HideAllThisName();
        }
        achievementPanel.gameObject.SetActive(true);
        // Asks the achievement panel to refresh before it is shown; an inactive panel gets no message.
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAchievementPanelData");
        achievementPanel.GetComponent<UITween>().ShowAllThisName();
        nowShowPanel = achievementPanel.gameObject;
    }

    public void OnDailyClick()
    {
        HideMainBackButton(true);
        SetAllTopButtonUnchoosed();
        dailyButton.SetChoosed(true);
        if (nowShowPanel != null && (nowShowPanel != dailyPanel.gameObject))
        {
            nowShowPanel.GetComponent<UITween>().HideAllThisName();
        }
        dailyPanel.gameObject.SetActive(true);
        dailyPanel.GetComponent<UITween>().ShowAllThisName();
        // After the show tween starts, the daily panel's reward step is called with a 0.3 delay
        // argument.
        dailyPanel.GetComponent<DailyBonusControl>().OnClickGetRewards_Delay(0.3f);
        nowShowPanel = dailyPanel.gameObject;
    }

    public void OnSettingClick()
    {
        HideMainBackButton(true);
        SetAllTopButtonUnchoosed();
        settingButton.SetChoosed(true);
        if (nowShowPanel != null && (nowShowPanel != settingPanel.gameObject))
        {
            nowShowPanel.GetComponent<UITween>().HideAllThisName();
        }
        settingPanel.gameObject.SetActive(true);
        settingPanel.GetComponent<UITween>().ShowAllThisName();
        nowShowPanel = settingPanel.gameObject;
    }

    public void OnShopClick()
    {
        HideMainBackButton(true);
        SetAllTopButtonUnchoosed();
        // The shop has no toggle button, so after clearing all three none is selected.
        if (nowShowPanel != null && (nowShowPanel != shopPanel.gameObject))
        {
            nowShowPanel.GetComponent<UITween>().HideAllThisName();
        }
        shopPanel.gameObject.SetActive(true);
        shopPanel.GetComponent<UITween>().ShowAllThisName();
        nowShowPanel = shopPanel.gameObject;
    }


    public void OnCashClick()
    {
        // All three currency buttons open the same shop first, then call the shop's handler for
        // cash, diamond or token.
        OnShopClick();
        shopPanel.OnCashButtonClick();
    }

    public void OnDaimondClick()
    {
        OnShopClick();
        shopPanel.OnDiamondButtonClick();
    }

    public void OnTokenKeyClick()
    {
        OnShopClick();
        shopPanel.OnTokenButtonClick();
    }


    public void OnPanelBack()//返回的通知
    {
        SetAllTopButtonUnchoosed();
        if (nowShowPanel != null)
        {
            nowShowPanel.GetComponent<UITween>().HideAllThisName();
        }
        // Cleared so the next click shows its panel without hiding anything first.
        nowShowPanel = null;
        HideMainBackButton(false);
    }



}
