/*
 * Drives the level's star indicator. It reads three star time thresholds and the total time from
 * the current level data, places the star images along a bar, and once a second checks the game
 * rule's time value. As that value drops below each threshold, it plays that star's tween once and
 * shows the next threshold as mm:ss.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShowUIStarsContr : MonoBehaviour {
	public CarParkGameRule carParkGameRule;
	public RectTransform startPoint;
	public RectTransform endPoint; 
	public float totalTime;
	public Image[] Stars;
	public Image timeFillImage;
	public Text StarText; 

	public float g1st;
	public float g2st;
	public float g3st;

	public bool _enable=true;
	public bool[] showStarFlag = {true,true,true};

	// Use this for initialization
	public void Start () {
		g1st= Main.Sington().GetNowModeData().nowLevelData.g1st;
		g2st= Main.Sington().GetNowModeData().nowLevelData.g2st;
		g3st= Main.Sington().GetNowModeData().nowLevelData.g3st;
		totalTime= Main.Sington().GetNowModeData().nowLevelData.Time;
		StarText.text=g3st.ToString(); 
		_FreashTime(g3st,StarText);
		StartCoroutine("DOUpdate");
	}

	[ContextMenu(" FreshStar()")]
	public void FreshStar(){
		// Each x is threshold / totalTime times the bar length (start x minus end x): g3st 30,
		// totalTime 120, start 0 and end -400 give 30/120 * 400 = 100.
		float posX3= g3st/totalTime* (( startPoint.anchoredPosition .x)-(endPoint.anchoredPosition.x));
		float posX2=g2st/totalTime* (( startPoint.anchoredPosition .x)-(endPoint.anchoredPosition.x));
		float posX1=g1st/totalTime* (( startPoint.anchoredPosition .x)-(endPoint.anchoredPosition.x));

		Stars [0].rectTransform.anchoredPosition =new Vector3 (posX1,Stars [0].rectTransform.anchoredPosition.y);
		Stars [1].rectTransform.anchoredPosition =new Vector3 (posX2,Stars [1].rectTransform.anchoredPosition.y);
		Stars [2].rectTransform.anchoredPosition =new Vector3 (posX3,Stars [2].rectTransform.anchoredPosition.y);
	}

	/// <summary>
	/// Runs FreshTime, waits one second, then starts itself again, giving a once-per-second check
	/// for as long as the coroutine chain runs.
	/// </summary>
	IEnumerator DOUpdate(){ 
		FreshTime ();
		yield return new WaitForSeconds(1);
		StartCoroutine("DOUpdate");
	}

	public void FreshTime(){
		// Each flag makes its tween play only once. If the time falls below several thresholds in
		// one tick, the branches run in the order 3, 2, 1, so the label ends on the last value
		// set.
		if(carParkGameRule.time<g3st && showStarFlag[2]){
			_FreashTime(g2st,StarText);
			milaTor.Widget.UITween.ShowTween("ShowStar3",true);
			showStarFlag [2] = false;
		}
		if(carParkGameRule.time<g2st && showStarFlag[1] ){
			_FreashTime(g1st,StarText);
			milaTor.Widget.UITween.ShowTween("ShowStar2",true);
			showStarFlag [1] = false;
		}
		if(carParkGameRule.time<g1st && showStarFlag[0]){
			milaTor.Widget.UITween.ShowTween("ShowStar1",true);
			showStarFlag [0] = false;
		}
	}

	private void _FreashTime(float time,Text text){
		// 125.7 s gives m 2 and s 5, shown as 02:05; fractions of a second are dropped.
		int m =(int) (time / 60);
		int s =(int) (time - m*60);
		text.text =m.ToString("00") +":"+s.ToString ("00");
	}
}
