/*
 * Sends game-screen UI requests to the panel set for the current mode. Each open or close call
 * finds the ModeInGameUI registered in modeInGameUIs for ModeInfo's current mode type and passes
 * the call on to it. The preview path also fills the preview details from gameRule.missionData. It
 * sets TimeManager.scale to 0 until ClosePreview sets it back to 1. Refreshes go out as a
 * "FreashCtrl" notification, both at Start and when pause closes.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;
using System.Collections.Generic;
using GameDataEditor;

public class CarParkUICtrl : MonoBehaviour
{
    public CarParkGameRule gameRule;
    public MissionInfoUI missionInfoUI;
    public Text infoText;
    public Image blackPanel;
    public bool isShowFail;
    public GameObject levelTipText;
    public GameObject TipButton;
    public ForkliftLevelMarkShow markShow;
    public GameObject skipButton;
    public SavemePanel savemePanel;
    public ForkliftModeInGameUI forkliftModeInGameUI;

    /// <summary>
    /// Pairs each mode type with its UI. Lookups take the first entry whose type matches, so every
    /// mode that reaches these calls needs an entry here.
    /// </summary>
    public List<ModeInGameUIConfig> modeInGameUIs = new List<ModeInGameUIConfig>();
    public ModeInGameUI GetNowModeUI()
    {
        return GetModeUI(nowMode);
    }

    public ModeInGameUI GetModeUI(GDEModeDataDataKeys modeType)
    {
        return ModeInGameUIConfig.GetModeUI(modeInGameUIs, modeType).modeUI;
    }

    /// <summary>
    /// Read from the ModeInfo singleton on every access, so each call follows a mode change without
    /// caching it.
    /// </summary>
    public GDEModeDataDataKeys nowMode { get { return ModeInfo.GetSington().nowModeType; } }

    void Start()
    {
        FreashCtrl();
    }

    public void OpenPause()
    {
        GetModeUI(nowMode).OpenPause();
    }
    public void ClosePause()
    {
        FreashCtrl();
        GetModeUI(nowMode).ClosePause();
    }

 

    public void OpenPreview()
    {
        // Runs gameRule's black-panel switch first, then sets the shared time scale to 0, then
        // fills in the wave count, money, name and icon.
        gameRule.BlackPanelChangeOver();
        TimeManager.scale = 0;
        ResultInfoDetail.ShowInfo(GetNowModeUI().previewInfoDetail, ResultInfoDetailType.MissionCount, gameRule.missionData.waveCount.ToString());
        ResultInfoDetail.ShowInfo(GetNowModeUI().previewInfoDetail, ResultInfoDetailType.TotalReward, gameRule.missionData.money.ToString());
        ResultInfoDetail.ShowInfo(GetNowModeUI().previewInfoDetail, ResultInfoDetailType.MissionName, gameRule.missionData.showName);
        ResultInfoDetail.SetIcon(GetNowModeUI().previewInfoDetail, ResultInfoDetailType.MissionName, gameRule.missionData.icon);
        GetModeUI(nowMode).OpenPreview();
    }
    public void ClosePreview()
    {
        TimeManager.scale = 1;
        GetModeUI(nowMode).ClosePreview();
    }

    public void OpenFail()
    {
        // isShowFail stops repeated fail calls from reopening the panel until CloseFail clears it.
        if (!isShowFail)
        {
            GetModeUI(nowMode).OpenFail();
            isShowFail = true;
        }
    }
    public void CloseFail()
    {
        isShowFail = false;
        GetNowModeUI().CloseFail();
    }

    public void OpenWin()
    {
        GetModeUI(nowMode).OpenWin();
    }

    public void CloseWin()
    {
        GetModeUI(nowMode).CloseWin();
    }



    public void FreashCtrl()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashCtrl");
    }



    public void ShowInfo(string info)
    {
        infoText.text = info;
        UITween.ShowTween("ShowInfo", true);
    }

    public void ShowMissionInfo(string info, bool issuccess)
    {
        missionInfoUI.ShowInfo(info, issuccess);
    }
   
    /// <summary>
    /// Splits seconds into whole minutes and whole leftover seconds, dropping fractions. For
    /// example, 125.7 gives 2 and 5, shown as "02:05". At 100 minutes or more the minutes part
    /// prints three digits.
    /// </summary>
    public string GetTimeString(float mtime)
    {
        var min = (int)(mtime / 60);
        var sec = (int)(mtime - min * 60);
        return min.ToString("00") + ":" + sec.ToString("00");
    }

    [System.Serializable]
    public class ModeInGameUIConfig
    {
        public GDEModeDataDataKeys modeType;
        public ModeInGameUI modeUI;

        public static ModeInGameUIConfig GetModeUI(List<ModeInGameUIConfig> uiConfigs, GDEModeDataDataKeys modeType)
        {
            for (int i = 0; i < uiConfigs.Count; i++)
            {
                if (uiConfigs[i].modeType == modeType) return uiConfigs[i];
            }
            return null;
        }

    }

}
