/*
 * In-game overlay for career mode. A coroutine refreshes the time and mission counter once a
 * second while the round runs. The overrides show and hide the pause, preview, fail and win panels
 * with named UITween animations, and UpdateInfo writes wave progress. The running state and time
 * come from CarParkGameRule.single; wave and item counts come from gameRule.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using milaTor.Widget;
using DG.Tweening;
using DarkTonic.MasterAudio;


public class CareerModeInGameUI:ModeInGameUI {
	public Text remainTime;
	public bool isShowFail=false;
	public CarParkGameRule gameRule;
	public MissionInfoUI missionInfoUI;
	public Text infoText;
	public Text congratulations;
	public Text timeOut;
	public Text crashed;

	public Text waveInfoText;
	public Text itemMissionInfo;
	public string waveInfoFormat="{0}/{1}";
	public List<Text> waveInfoAdditionText=new List<Text>();
	public string itemInfoFormat="{0}/{1}";
	// Use this for initialization
	public new void Start () {
	
		// Starts the once-a-second refresh, which stops for good when the game leaves the running
		// state.
		StartCoroutine(FreshTimeUpdate());
		congratulations.gameObject.SetActive(false);
	}



	public override void OpenPause()
	{

		pause.SetActive(true);
		UITween.ShowTween("Pause");


	}
	public override void ClosePause()
	{
		UITween.HideTween("Pause");
		// The pause panel is deactivated one second later instead of at once, leaving time for the
		// hide tween.
		DOVirtual.DelayedCall(1, delegate() {
			pause.SetActive(false);
		});



	}

	public override void OpenPreview()
	{
		previewGameObject.SetActive(true);
		UITween.ShowTween("Preview");
		previewTweenList.SetTweensInitShow();
		previewTweenList.ShowTweens();
	}
	public override void ClosePreview()
	{
		UITween.SetTweenHide("Preview");
		previewGameObject.SetActive(false);

	}
	public void FreashCtrl()
	{
		
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashCtrl");
	}
	public override void OpenFail()
	{
		
		// isShowFail makes repeated calls show the panel only once, until CloseFail clears it.
		if(!isShowFail)
		{
		fail.SetActive(true);
		UITween.ShowTween("Fail");
		isShowFail=true;
			// Picks the crashed text for a crash and the time-out text for any other fail state.
			if(CarParkGameRule.single.failState==CarParkGameRule.FailState.Crashed)
			{
				timeOut.gameObject.SetActive(false);
				crashed.gameObject.SetActive(true);
			}
			else
			{
				timeOut.gameObject.SetActive(true);
				crashed.gameObject.SetActive(false);
			}
		}
	}
	public override void CloseFail()
	{
		isShowFail=false;
		UITween.SetTweenHide("Fail");
		fail.SetActive(false);
	}
	public override void OpenWin()
	{
		win.SetActive(true);
		UITween.ShowTween("win");
		ShowCongratulations();
	
	}
	public override void CloseWin()
	{
		UITween.SetTweenHide("win");
		win.SetActive(false);
	}

	public void ShowCongratulations()
	{
		FreeModeLockInfo t= GetComponent<FreeModeLockInfo>();
		// Without a FreeModeLockInfo on this object, the congratulations text is left as it is.
		if(t!=null)
		{
			if(!t.FreeModelock())
			{
				congratulations.gameObject.SetActive(true);
				congratulations.GetComponent<UITween>().SetHide();
				congratulations.GetComponent<UITween>().ShowAllThisName();
			}else
			{
				congratulations.gameObject.SetActive(false);
			}
		}



	}

	public void ShowInfo(string info)
	{
		infoText.text=info;
		UITween.ShowTween("ShowInfo");
	}
	public void ShowMissionInfo(string info,bool issuccess)
	{
		missionInfoUI.ShowInfo(info,issuccess);

	}
	public void FreshTimeShow()
	{
		SetTime(remainTime,CarParkGameRule.single.time);


		UpdateMissionInfo();

	}

	IEnumerator FreshTimeUpdate()
	{
		// The state is checked before each refresh, so no refresh happens after the round stops
		// running.
		while (CarParkGameRule.single.gameState== CarParkGameRule.GameState.running) {
			FreshTimeShow();
			yield return new WaitForSeconds (1.0f);
		}
		yield return null;

	}


	public override void UpdateInfo()
	{
		base.UpdateInfo();

	
		// With the default format, wave 2 of 5 shows as "2/5"; the same text goes to the main
		// label, if set, and to every extra label.
		string s= string.Format(waveInfoFormat,gameRule.currentCareerWave,gameRule.missionData.waveCount);
		if (waveInfoText != null) {
			waveInfoText.text=s;

		}
		for(int i=0;i<waveInfoAdditionText.Count;i++)
		{
			waveInfoAdditionText[i].text=s;
		}
		UpdateMissionInfo();

	}



	void UpdateMissionInfo()
	{
		if (itemMissionInfo != null) {

			// Shows completed missions over the current wave's item count.
			itemMissionInfo.text=string.Format(
				itemInfoFormat,
				gameRule.ingameMission.completeMissionNumber,
				gameRule.currentCareerWaveItemCount);
		}
	}

}
