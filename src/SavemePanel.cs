/*
 * Shows a timed "save me" offer, takes payment by coins or a reward ad through unlockTypePanel,
 * and then runs either the success or the cancel callback. Show stores both callbacks, resets the
 * flags and shows the panel only when an option can be used; otherwise it cancels at once. While
 * detectFlag is set, Update polls secondClock and cancels half a second after it stops counting.
 * SuccessSaveme sets isFinish, so a delayed cancel that fires later does nothing. When
 * setTimeScale is on, TimeManager.scale is 0 while the offer is open and goes back to 1 on success
 * or cancel.
 */
using UnityEngine;
using DG.Tweening;

public class SavemePanel : MonoBehaviour {

	public string analyticsKeyWord="saveme";
    public float duration = 5;
    public GameDataEditor.GDEUnlockTypeDataKeys priceTypes=GameDataEditor.GDEUnlockTypeDataKeys.CoinAndWatchAd;
    public float clockDelayInClick = 1;
    public bool setTimeScale;
    public bool alwayShowSavemePanel;
    public UnlockTypePanel unlockTypePanel;
    private System.Action successAction;
    private System.Action cancelAction;
    public SecondClock secondClock;
    public bool detectFlag = false;
    public bool isFinish = false;
    /// <summary>
    /// Start hides the object only on its first run. Show clears this flag, so a panel shown before
    /// Start runs is not hidden by it.
    /// </summary>
    bool initHide = true;
   
	// Use this for initialization
	void Start () {
        unlockTypePanel.UpdateCoinPriceText();
        unlockTypePanel.UpdateDollarPriceText();
        unlockTypePanel.SetUnlockAnalyticsAction(analyticsKeyWord);
        // Each ad click pauses the countdown through DelayCounter, so the clock does not run out
        // while the ad is being handled.
        unlockTypePanel.watchAdClickAdditionAction = DelayCounter;
        if (initHide) {
            gameObject.SetActive(false);
            initHide = false;
        }
    }
	

    public void DelayCounter() {
        // Killing the pending tween by id restarts the wait on every click rather than stacking
        // calls. For example, with clockDelayInClick 1 and clicks at 0s and 0.6s, the clock is
        // enabled again at 1.6s.
        DOTween.Kill("DelayCounter");
        secondClock.enabled=false;
        DOVirtual.DelayedCall(clockDelayInClick, () => {
            secondClock.enabled=true;
        }).SetId("DelayCounter");
    }

    public void ResetCounter() {
        // Show calls this so that a pause left from an earlier showing does not carry over into
        // the new countdown.
        DOTween.Kill("DelayCounter");
        secondClock.enabled = true;
    }

	// Update is called once per frame
	void Update () {
	    // detectFlag is set only while a shown offer is live. Once the clock stops counting, the
	    // cancel runs after 0.5s, and CancelSaveWithDelay clears the flag so this fires only once.
	    if(detectFlag && !secondClock.inCounting){
	        CancelSaveWithDelay(0.5f);
	    }
	}

    public void  Show(System.Action _successAction,System.Action _cancelAction)
	{
        if (setTimeScale)
        {
            TimeManager.scale = 0;
        }
        initHide = false;
        detectFlag = false;
        isFinish = false;
        successAction = _successAction;
		cancelAction = _cancelAction;
        bool showSavemePanel = false;
       
        // && binds tighter than ||, so the panel is shown if it is forced, or if the ad option is
        // allowed and an ad is ready, or if the coin option is allowed and there are enough coins.
        if (alwayShowSavemePanel ||
            //have one of them
            (UnlockTypePanel.UnlockTypeAvailable(priceTypes.ToString(), GameDataEditor.GDEUnlockTypeDataKeys.WatchAd) && SDKManager.Instance().IsRewardAdReady() ||
            UnlockTypePanel.UnlockTypeAvailable(priceTypes.ToString(), GameDataEditor.GDEUnlockTypeDataKeys.Coin) && Main.CheckEnoughtMoney(unlockTypePanel.unLockItem.coin,false,false)
            )) {
            showSavemePanel = true;
            // The success callback is wired only on this path, so a payment completes through
            // SuccessSaveme.
            unlockTypePanel.SetUnlockSuccessCallback(SuccessSaveme,null);
            detectFlag=true;
        }
        if (showSavemePanel)
        {
            gameObject.SetActive(true);
            secondClock.StartClocks(duration, false);
            ResetCounter();
            AnalyticsEvent.CheckLogEvent(!string.IsNullOrEmpty(analyticsKeyWord),()=>{
                AnalyticsEvent.LogItemShowEvent(analyticsKeyWord);
            });
        }
        else {
            // No usable option, so the cancel runs at once, and it restores the time scale set
            // above.
            DelayCancelAction();
        }
	}

    /// <summary>
    /// Null-safe entry point. With no panel, it logs an error and runs the cancel callback, so the
    /// caller's flow still goes on.
    /// </summary>
    public static void  Show(SavemePanel savemepanel, System.Action _successAction, System.Action _cancelAction){

        if(savemepanel!=null){
            savemepanel.Show(_successAction,_cancelAction);
        }else{
            Debug.LogError("Null Saveme Panel ");
            UnlockTypePanel.InvokeAction(_cancelAction);

        }

    }
	public void CancelSaveme()
	{
        CancelSaveWithDelay(0f);
    }

	void CancelSaveWithDelay(float delayTime)
	{
	    detectFlag = false;
        if (secondClock.inCounting) {
	        secondClock.StopClocks();
	    }
        gameObject.SetActive(false);
        if (delayTime <= 0) {
            DelayCancelAction();
        }
        else {
            // This delayed call has no id, so DelayCounter and ResetCounter do not kill it. If
            // SuccessSaveme sets isFinish inside the 0.5s window, DelayCancelAction skips the
            // cancel.
            DOVirtual.DelayedCall(delayTime, () => DelayCancelAction());
        }
		
	}
    //delay to avoid successAction doesn't finished
	public void DelayCancelAction()
	{
	     // isFinish is set by SuccessSaveme and cleared by Show, so cancel and success never both
	     // run for one showing.
	     if(!isFinish){
            Debug.Log("Invoke cancelAction "+Time.time);
            UnlockTypePanel.InvokeAction(cancelAction);
            if (setTimeScale)
            {
                TimeManager.scale = 1;
            }
            
        }
	}
	public void SuccessSaveme()
	{
        isFinish = true;
        detectFlag = false;
        // Any exception from stopping the clock or hiding the object is swallowed, so the time
        // scale is still restored and the success callback still runs.
        try
        {
            secondClock.StopClocks();
            gameObject.SetActive(false);
        }
        catch (System.Exception)
        {
        }
      
        if (setTimeScale)
        {
            TimeManager.scale = 1;
        }
        Debug.Log("Invoke successAction " + Time.time);
        UnlockTypePanel.InvokeAction(successAction);
    }

}
