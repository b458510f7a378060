/*
 * In-game overlay for plane mode: a coroutine refreshes remaining time, checkpoint and star counts
 * and the aircraft's speed and altitude once a second while the game rule reports running. Pause,
 * fail and win panels open with named tweens; the fail panel fills final checkpoint and star
 * counts from the achievement manager and opens only once.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using milaTor.Widget;
using GameDataEditor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlaneModeInGameUI : ModeInGameUI
{
    public Text remainTime;
    public Text checkPointNumber;
    public Text starPointNumber;

    public bool isShowFail = false;


    public Text checkPointNumber_Over;
    public Text starNumber_Over;


    public Text speed;
    public Text alttude;

    public Text middleTime;


    /// <summary>
    /// Found lazily by the refresh; the pass that finds it only searches, so speed and altitude
    /// first appear on the next tick.
    /// </summary>
    AirCraftController airCraftController;

    public void Start()
    {
        StartCoroutine(FreshTimeUpdate());
    }

    public override void OpenPause()
    {
        pause.SetActive(true);
        UITween.ShowTween("Pause", true);
    }

    public override void ClosePause()
    {
        FreashCtrl();
        UITween.HideTween("Pause", true);
        // The panel is turned off one second later so the hide tween can play before the object
        // deactivates.
        DOVirtual.DelayedCall(1, delegate ()
        {
            pause.SetActive(false);
        });
    }

    public void FreashCtrl()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashCtrl");
    }

    public override void OpenFail()
    {
        // After the first call sets isShowFail, later calls do nothing; nothing here resets the
        // flag.
        if (!isShowFail)
        {
            fail.SetActive(true);
            UITween.ShowTween("Fail", true);
            isShowFail = true;
            FreshFailInfo();
        }
    }

    public void FreshFailInfo()
    {
        checkPointNumber_Over.text = AchievementManager.GetSington().planeModeCheckPointNumber.ToString();
        starNumber_Over.text = AchievementManager.GetSington().planeModeStarNumber.ToString();
    }

    public override void OpenWin()
    {
        win.SetActive(true);
        UITween.ShowTween("win", true);
    }

    public void SetWinInfo(int starB, int timeB, string starsinfoB, string timeinfoB, int Personbonus)
    {
    }

    public void FreshTimeShow()
    {
        SetTime(remainTime, CarParkGameRule.single.time);


        checkPointNumber.text = CarParkGameRule.single.ingameMission.completeMissionNumber.ToString();
        starPointNumber.text = AchievementManager.GetSington().planeModeStarNumber.ToString();

        if (airCraftController == null)
        {
            airCraftController = FindObjectOfType<AirCraftController>();
        }
        else
        {
            // Speed and altitude are cast to int, truncating decimals, e.g. 123.9 shows as
            // "123KM/H".
            speed.text = ((int)(airCraftController).ForwardSpeed) + "KM/H";
            alttude.text = ((int)(airCraftController).Altitude) + "M";
        }
    }

    IEnumerator FreshTimeUpdate()
    {
        // The state is checked after each one-second wait; once it leaves running the loop ends
        // and is not restarted here, so the display keeps its last values.
        while (CarParkGameRule.single.gameState == CarParkGameRule.GameState.running)
        {
            FreshTimeShow();
            yield return new WaitForSeconds(1);
        }
        yield return null;
    }


}
