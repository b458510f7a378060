/*
 * In-game overlay for the small-car mode: once a second, while the game rule reports running, it
 * shows remaining time and the number of completed missions. Pause opens and closes with named
 * tweens, and the fail panel opens once, showing this run's mission count beside the value stored
 * for "Achievement10".
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using milaTor.Widget;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SmallCarModeInGameUI : ModeInGameUI
{
    public Text remainTime;
    public Text completeMissionNumber;

    public bool isShowFail = false;


    public Text bestCompleteMissionNumber_Over;
    public Text nowCheckPointNumber_Over;

    public void Start()
    {
        StartCoroutine(FreshTimeUpdate());
    }

    public override void OpenPause()
    {
        pause.SetActive(true);
        UITween.ShowTween("Pause", true);
        Debug.Log("OpenPause");
    }

    public override void ClosePause()
    {
        FreashCtrl();
        UITween.HideTween("Pause", true);
        // Deactivation waits one second so the hide tween can finish first.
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
        // Only the first call opens and fills the fail panel; the flag is not reset here.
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
        nowCheckPointNumber_Over.text = CarParkGameRule.single.ingameMission.completeMissionNumber.ToString();
        bestCompleteMissionNumber_Over.text = Main.Sington().GetAchievementData("Achievement10").nowValue.ToString();
    }

    public void FreshTimeShow()
    {
        SetTime(remainTime, CarParkGameRule.single.time);
        completeMissionNumber.text = CarParkGameRule.single.ingameMission.completeMissionNumber.ToString();
    }

    IEnumerator FreshTimeUpdate()
    {
        // The loop ends once the state leaves running, so the time and mission count keep their
        // last values.
        while (CarParkGameRule.single.gameState == CarParkGameRule.GameState.running)
        {
            FreshTimeShow();
            yield return new WaitForSeconds(1);
        }
        yield return null;
    }


}
