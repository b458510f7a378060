/*
 * Runs the truck mode's in-game UI on top of ModeInGameUI. It opens the pause, fail and win panels
 * with their tweens and, while the game is running, refreshes the remaining time and the distance
 * driven once a second. isShowFail makes the fail panel open at most once, and opening it fills in
 * the run distance and the total from Achievement5.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using milaTor.Widget;
using GameDataEditor;
public class TruckModeInGameUI : ModeInGameUI {
    public Text remainTime;
    public Text completeMissionNumber;

    public bool isShowFail;

    public Text nowDistance_Over;
    public Text TotalDistance_Over;
	// Use this for initialization
	public void Start () {
        StartCoroutine(FreshTimeUpdate());
	}

	public override void OpenPause()
	{
		pause.SetActive(true);
		UITween.ShowTween("Pause");
	}
	public override void ClosePause()
	{
		FreashCtrl();
		UITween.HideTween("Pause");

		// The panel is deactivated one second later so the hide tween can play; the final true
		// makes the delay ignore time scale.
		DG.Tweening.DOVirtual.DelayedCall(1, () => {
				pause.SetActive(false);
			}, true);
	}

	public void FreashCtrl()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, "FreashCtrl");
	}

	public override void OpenFail()
	{
		if (!isShowFail)
		{
			fail.SetActive (true);
			UITween.ShowTween ("Fail");
		    isShowFail = true;
		    FreshFailInfo();       
		}
	}

    public void FreshFailInfo()
    {

        nowDistance_Over.text = AchievementManager.GetSington().truckModeRunDistance.ToString("0.00") + " KM";
        TotalDistance_Over.text = Main.Sington().GetAchievementData("Achievement5").nowValue.ToString("0.00") + " KM";
    }

	public override void OpenWin()
	{
		win.SetActive(true);
		UITween.ShowTween("win");
	}

	public void SetWinInfo(int starB, int timeB, string starsinfoB ,string timeinfoB,int Personbonus)
	{
	}

    public void FreshTimeShow()
    {
        SetTime(remainTime, CarParkGameRule.single.time);
        completeMissionNumber.text = AchievementManager.GetSington().truckModeRunDistance.ToString("0.00") + " KM";
    }

    IEnumerator FreshTimeUpdate()
    {
        // The loop ends once gameState leaves running, and the display stops updating after that.
        while (CarParkGameRule.single.gameState == CarParkGameRule.GameState.running)
        {
            FreshTimeShow();
            yield return new WaitForSeconds(1);
        }
        yield return null;
    }
}
