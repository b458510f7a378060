/*
 * Shows one of two objects depending on whether a rewarded ad is ready, and runs OnReward when the
 * ad completes. Update polls the SDK every frame. SetAdState only toggles the objects when the
 * ready state differs from the last applied value.
 */
using System;
using UnityEngine;

public class WatchAdWitchTwoStates_FlyReward : SDKComponent {

	[Serializable]
	public class WatchAdButton : UnityEngine.Events.UnityEvent
	{
		
    }
    public bool adStateFlag ;	
    public GameObject availableObject ;
    public GameObject noAvailableObject ;
    public WatchAdButton onNoAvailable = new WatchAdButton();
	public bool preAdStateFalg = true;
	public WatchAdButton OnReward = new WatchAdButton();

	private void Awake()
	{
		// Applies the inspector value of adStateFlag before the first poll.
		SetAdState();
	}

	private void Update ()
	{
		CheckVidwoAdPreloadState();
	}

	[ContextMenu("CheckVidwoAdPreloadState")]
	public void  CheckVidwoAdPreloadState()
	{
		adStateFlag = SDKManager.Instance().IsRewardAdReady();
		if (preAdStateFalg != adStateFlag)
		{
			SetAdState();
		}
	}

	[ContextMenu("SetAdState")]
    public void SetAdState ()
	{
        if (availableObject != null) {
            availableObject.gameObject.SetActive(adStateFlag);
        }
        if (noAvailableObject != null) {
            noAvailableObject.gameObject.SetActive(!adStateFlag);
        }
        preAdStateFalg = adStateFlag ;
    }

	public void OnClickWatchVideo()
	{
		// When no ad is ready, the click goes to onNoAvailable instead.
		if (adStateFlag)
			SDKManager.Instance().WatchRewardAd(this);
        else if (onNoAvailable != null) {
            onNoAvailable.Invoke();
        }
	}

	public override void OnRewardAdCompleted()
	{
		// Re-polls readiness so the shown object matches the SDK before the reward runs.
		CheckVidwoAdPreloadState();
		if(OnReward!=null)
		OnReward.Invoke();
	}

}
