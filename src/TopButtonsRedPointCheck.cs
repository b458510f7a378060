/*
 * Lights red-dot indicators on the settings, daily and achievement buttons. A countdown of
 * freshInterval seconds re-checks all three whenever it elapses. FreshCheckState restarts the
 * countdown and is called on Start, on the "FreshCheckState" notification and after the first
 * settings click.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class TopButtonsRedPointCheck : MonoBehaviour {

	public ThreeStateButton settingButton;

	public ThreeStateButton dailyButton;

	public ThreeStateButton achievementButton;

	public float freshLeftTime = 0;
	public float freshInterval = 0.2f;

	public GDEUserDataData userData;

	public int preCoinCount = -1;

	void Start () {
		FreshCheckState ();

		NotificationCenter.DefaultCenter.AddObserver (this, "FreshCheckState");
	}

	public void OnSettingClick(){
		// Only the first click writes the flag and refreshes, so the settings dot disappears after
		// one visit.
		if (PlayerPrefs.GetInt ("HaveClickSetting", 0) == 0) {
			PlayerPrefs.SetInt ("HaveClickSetting", 1);
			FreshCheckState ();
		}

	}

	public void FreshCheckState(){
		freshLeftTime = freshInterval;
	}

	public bool CheckSetting(){
		bool needShow = false;

		if (PlayerPrefs.GetInt ("HaveClickSetting", 0) == 0) {
			needShow = true;
		} 

		return needShow;
	}

	public bool CheckDailySign(){
		bool needShow = false;
		// Without a default, GetInt returns 0 for a missing key, so the daily dot shows until
		// HasGotADsReward is set to something nonzero.
		if (PlayerPrefs.GetInt ("HasGotADsReward") == 0) {
			needShow = true;
		} 
		return  needShow;
	}

	public bool CheckAchievement(){
		return AchievementManager.GetSington ().HaveNotGet ();

	}

	void Update () {
		if (freshLeftTime >= 0) {
			freshLeftTime -= Time.deltaTime;

			// FreshCheckState re-arms the countdown here, so the checks repeat every freshInterval
			// seconds rather than just once.
			if(freshLeftTime<=0){
				FreshCheckState();
				settingButton.SetLight(CheckSetting());
				dailyButton.SetLight(CheckDailySign());
				achievementButton.SetLight(CheckAchievement());
			}
		}
		else
			return;
	}

}
