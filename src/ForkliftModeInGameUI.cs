/*
 * In-game overlay for forklift mode. Once a second while the round runs, it refreshes the time and
 * the completed-mission count. The fail screen turns the per-colour box counts into a money
 * reward. The counts are read as integers from the colors labels, and colors, colors_money and
 * rewardMoneyEachBox are indexed up to the length of colors_Over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using milaTor.Widget;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class ForkliftModeInGameUI:ModeInGameUI {
	public Text remainTime;
	public Text completeMissionNumber;

	public bool isShowFail=false;

	public Text[] colors ;
	public Text[] colors_Over;
	public Text[] colors_money;
	public int[] rewardMoneyEachBox;
	public Text totalNumber_Over;



	public Text[] colors_Times ;
	public string timeFormat="{0}s";
	// Use this for initialization
	public new void Start () {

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

			// Sums each count times its per-box reward; counts 3 and 2 with rewards 10 and 20 give
			// 70. The sum is added to the player's money once, guarded by isShowFail.
			int getMoney=0;
			for(int i=0;i<colors_Over.Length;i++)
			{
				colors_Over[i].text=colors[i].text;
				colors_money[i].text="x"+rewardMoneyEachBox[i].ToString();
				getMoney+=int.Parse(colors[i].text)*rewardMoneyEachBox[i];
			}
			fail.SetActive(true);
			UITween.ShowTween("Fail");
			isShowFail=true;
			FreshFailInfo();

			Main.Sington().GetUserData().money+=getMoney;


		}
	}
	public void FreshFailInfo()
	{
		int all = 0;
		for (int i=0; i<colors_Over.Length; i++) {
						all+=int.Parse (colors [i].text)*rewardMoneyEachBox [i];
				}
		totalNumber_Over.text="0";
		// Animates the total from 0 up to the same sum that OpenFail adds.
		TextNumberChangeAnim.ChangeNumber(totalNumber_Over,all,1,string.Empty, null);
	}
	



	public override void OpenWin()
	{

		win.SetActive(true);
		UITween.ShowTween("win");

	}
	public void SetWinInfo(int starB,int timeB,string starsinfoB,string timeinfoB,int Personbonus)
	{


	
	}
	public void FreshTimeShow()
	{
		
		SetTime(remainTime,CarParkGameRule.single.time);
		completeMissionNumber.text=CarParkGameRule.single.ingameMission.completeMissionNumber.ToString();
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
