/*
 * In-game overlay for crane mode. It refreshes the remaining time once a second while the round
 * runs, shows the pause and fail panels with tweens, and on a win shows the level's collection
 * picture. Start records whether the level was already completed, so the win screen can tell a new
 * collection from an old one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using milaTor.Widget;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class CraneModeInGameUI:ModeInGameUI {
	public Text remainTime;
	public bool isShowFail=false;
	public Text getNewCollection;
	public Image collectionImage;
	public bool haveCompleted;
	// Use this for initialization
	public new void Start () {
		haveCompleted=CarParkGameRule.single.levelData.isCompleted;
		StartCoroutine(FreshTimeUpdate());
	}

	
	public override void OpenPause()
	{
		
		pause.SetActive(true);
		UITween.ShowTween("Pause");
		
	}
	public override void ClosePause()
	{

		// Posts "FreashCtrl" to observers before the pause panel hides.
		FreashCtrl();


		UITween.HideTween("Pause");
		
		
		// The panel is deactivated one second later, leaving time for the hide tween.
		DOVirtual.DelayedCall(1, delegate() {
			pause.SetActive(false);
		});
		
		
		
	}
	public void FreashCtrl()
	{

		NotificationCenter.DefaultCenter.PostNotification(this,"FreashCtrl");
	}
	
	public override void OpenFail()
	{
		
		if(!isShowFail)
		{
			fail.SetActive(true);
			UITween.ShowTween("Fail");
			isShowFail=true;
		}
	}
	



	public override void OpenWin()
	{
		collectionImage.sprite=Resources.Load<Sprite>("Icon/CraneModeLevelIcon/"+CarParkGameRule.single.levelData.viewPath);

		// The "new collection" note appears only when the level was incomplete when this UI
		// started and is complete now.
		if(!haveCompleted&&CarParkGameRule.single.levelData.isCompleted)
		{
			getNewCollection.gameObject.SetActive(true);
		}
		else
		{
			getNewCollection.gameObject.SetActive(false);
		}
		collectionImage.SetNativeSize();
		win.SetActive(true);
		UITween.ShowTween("win");
		
	}
	public void SetWinInfo(int starB,int timeB,string starsinfoB,string timeinfoB,int Personbonus)
	{

		
		
	}
	public void FreshTimeShow()
	{
		
		SetTime(remainTime,CarParkGameRule.single.time);
		
		
	}
	
	IEnumerator FreshTimeUpdate()
	{
		while (CarParkGameRule.single.gameState== CarParkGameRule.GameState.running) {
			FreshTimeShow();
			yield return new WaitForSeconds (1.0f);
		}
		yield return null;
		
	}
}
