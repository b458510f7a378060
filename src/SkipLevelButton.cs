/*
 * Shows the skip button only while a rewarded ad is ready. After the ad completes, it stops all
 * audio and advances the game to the next level.
 */
using UnityEngine;

public class SkipLevelButton : SDKComponent {

	void Update () {
		
		if (SDKManager.Instance().IsRewardAdReady()) {
			// Scaling to zero hides the button but keeps the object active, so Update can show it
			// again once an ad loads.
			transform.localScale = Vector3.one;
		} else {
			transform.localScale = Vector3.zero;
		}
	}

	public void OnClick(){
		SDKManager.Instance().WatchRewardAd(this);

	}

	public override void OnRewardAdCompleted() {
		DarkTonic.MasterAudio.MasterAudio.StopEverything ();
		CarParkGameRule.single.OnNextLevel ();;
	}
}
