/*
 * Runs the rotating special offer: a purchase button that credits coins, layout helpers that fill
 * icon and text slots for an offer's items, and a timer component that alternates between a
 * showing phase and a waiting phase. SpecialOfferScroll keeps the current offer's list index, the
 * phase flag and the phase deadline in PlayerPrefs, so they outlive the component. At the end of
 * each showing phase it moves to the next available offer in circular order, and a purchase moves
 * on at once using the purchase wait time. Setting an offer goes through SetTargetOfferData, which
 * wires the unlock panel, fills a layout and reloads the phase durations.
 */
using UnityEngine;

public class SpecialOfferButton :SDKComponent{
	public string key;
	public int AddCoin;
	public bool removeAd;

	public void ClickBuy(){
		SDKManager.Instance ().BillItem (this,key);
		AnalyticsEvent.LogItemClickEvent ("Special Offse purchase");
	}

	public override void BuySucceeded(){
		Main.Sington ().GetUserData ().money+=AddCoin;
		Debug.Log ("BuyOK");
		if (removeAd)
		{
		}
		milaTor.Widget.UITween.HideTween ("SpecialPanel", true);
		AnalyticsEvent.LogItemSuccessEvent ("Special Offse purchase");
	}
}




/// <summary>
/// One set of UI slots for listing items: icon slots, info text slots and connector objects drawn
/// between neighbouring icons. Several layouts with different slot counts can coexist, and
/// SetItemLayout shows the one whose icon slot count fits.
/// </summary>
[System.Serializable]
public class ItemsLayout{
	public GameObject layoutRoot;
	public System.Collections.Generic.List<ImageSpriteSizeSetter> iconImages = new System.Collections.Generic.List<ImageSpriteSizeSetter>();
	public System.Collections.Generic.List<UnityEngine.UI.Text> itemInfoTexts = new System.Collections.Generic.List<UnityEngine.UI.Text>();
	public System.Collections.Generic.List<GameObject> itemConnectors = new System.Collections.Generic.List<GameObject>();

	public void ToggleLayout(bool flag){
		UnlockTypePanel.ToggleOjectActive(layoutRoot, flag);
	}

	public void SetIcons(System.Collections.Generic.List<Sprite> icons){
		// icons must not outnumber iconImages, or the indexing throws; surplus slots are hidden by
		// the next loop.
		for (int i = 0; i < icons.Count; ++i) {
			iconImages [i].SetSprite (icons[i] );		
		}
		for (int i = 0; i < iconImages.Count; ++i) {
			UnlockTypePanel.ToggleOjectActive (iconImages [i], i < icons.Count);		
		}
		// Connectors sit between icons, so one fewer is shown: 3 icons show connectors 0 and 1,
		// and 0 or 1 icons show none.
		for (int i = 0; i < itemConnectors.Count; ++i) {
			UnlockTypePanel.ToggleOjectActive (itemConnectors [i], i < icons.Count -1);		
		}	
	}

	public void SetTexts(System.Collections.Generic.List<string> texts){
		for (int i = 0; i < texts.Count; ++i) {
			itemInfoTexts [i].text = texts[i];		
		}
		for (int i = 0; i < itemInfoTexts.Count; ++i) {
			UnlockTypePanel.ToggleOjectActive (itemInfoTexts [i], i < texts.Count);		
		}		
	}

	public static System.Collections.Generic.List<Sprite> GetIcons(System.Collections.Generic.List<GameDataEditor.GDEUnLockItemData> items){
		System.Collections.Generic.List<Sprite> icons = new System.Collections.Generic.List<Sprite>();
		return GetIcons(items, ref icons);
	}

	/// <summary>
	/// Clears and refills the caller's list with one icon per item, taken from its
	/// firstPurchaseIcon, and returns that same list.
	/// </summary>
	public static System.Collections.Generic.List<Sprite> GetIcons(System.Collections.Generic.List<GameDataEditor.GDEUnLockItemData> items, ref System.Collections.Generic.List<Sprite> icons){
		icons.Clear();
		for(int i = 0; i < items.Count; i++){
			icons.Add( UnlockTypePanel.GetIcon(items[i].firstPurchaseIcon) );
		}
		return icons;
	}

	public static System.Collections.Generic.List<string> GetTexts(System.Collections.Generic.List<GameDataEditor.GDEUnLockItemData> items){
		System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
		return GetTexts(items, ref texts);
	}

	public static System.Collections.Generic.List<string> GetTexts(System.Collections.Generic.List<GameDataEditor.GDEUnLockItemData> items, ref System.Collections.Generic.List<string> texts){
		texts.Clear();
		for(int i = 0; i < items.Count; i++){
			texts.Add( items[i].info );
		}
		return texts;
	}

	/// <summary>
	/// Picks the first layout whose icon slot count equals the item icon count, hides the others
	/// and fills it in. With no match, all are hidden and null is returned after logging.
	/// </summary>
	public static T SetItemLayout<T>(System.Collections.Generic.List<T> layouts, System.Collections.Generic.List<GameDataEditor.GDEUnLockItemData> items) where T : ItemsLayout{
		// An empty list returns null at once, before any icon is built or any layout is hidden.
		if(layouts.Count == 0){
			return null;
		}
		System.Collections.Generic.List<Sprite> icons = GetIcons(items);
		System.Collections.Generic.List<string> texts = GetTexts(items);
		T layout = null;
		for(int i = 0; i < layouts.Count; i++){
			// The match is on exact count: 3 items need a layout with exactly 3 icon slots, and
			// the first such layout wins.
			if(layouts[i].iconImages.Count == icons.Count){
				layout = layouts[i];
				break;
			}
		}
		if(layout == null){
			Debug.Log("SetItemLayout null layout : item count" + items.Count + " --> icon count " + icons.Count + " --> Text Count " + texts.Count);
		}
		for(int i = 0; i < layouts.Count; i++){
			bool flag = layout == layouts[i];
			if(!flag){
				layouts[i].ToggleLayout(flag);
			}
		}
		if(layout == null){
			return null;
		}
		layout.ToggleLayout(true);
		layout.SetIcons(icons);
		layout.SetTexts(texts);

		return layout;
	}
}

[System.Serializable]
public class SpecialOfferItemsLayout : ItemsLayout{
	public UnityEngine.UI.Text oldPriceText;
	public UnityEngine.UI.Text offerInfoValueText;
	public string offerInfoTrail = "% OFF";

	/// <summary>
	/// An offer with its own icon path gets that single icon; otherwise it gets one icon per item.
	/// </summary>
	public static System.Collections.Generic.List<Sprite> GetIcons(GameDataEditor.GDESpecialOfferData offer){
		System.Collections.Generic.List<Sprite> icons = new System.Collections.Generic.List<Sprite>();
		string iconPath = UnlockTypePanel.GetIconPath(offer);
		if(string.IsNullOrEmpty(iconPath)){
			ItemsLayout.GetIcons(offer.items, ref icons);
		}else{
			icons.Add( UnlockTypePanel.GetIcon(iconPath) );
		}
		return icons;
	}

	public static System.Collections.Generic.List<string> GetTexts(GameDataEditor.GDESpecialOfferData offer){
		string offerInfo = offer.unLockItem.info;
		System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
		if(string.IsNullOrEmpty(offerInfo)){
			ItemsLayout.GetTexts(offer.items, ref texts);
		}else{
			texts.Add(offerInfo);
		}
		return texts;
	}

	/// <summary>
	/// Sums the USD prices of the items whose unlock type allows dollar purchase, for example 1.99
	/// and 2.99 give 4.98. An item whose price lookup throws is logged and adds nothing to the
	/// total.
	/// </summary>
	public static float GetOldPrices(GameDataEditor.GDESpecialOfferData offer){
		float result = 0;
		for(int i = 0; i < offer.items.Count; i++){
			if(UnlockTypePanel.DollarUnlockAvailable(offer.items[i].unlockType)){
				try{
					result += UnlockTypePanel.GetUsdPriceValue(offer.items[i]);
				}catch(System.Exception){
					Debug.LogError("Error Usd Value:" + offer.items[i].Key + " -> " + offer.items[i].usd);
				}
			}
		}
		return result;
	}

	public static void SetItemLayout(System.Collections.Generic.List<SpecialOfferItemsLayout> layouts, GameDataEditor.GDESpecialOfferData offer){
		if(layouts.Count == 0){
			return;
		}
		// The layout is chosen by the number of offer.items and filled with per-item icons and
		// texts; when it is null no layout fit, and the price labels are left untouched.
		SpecialOfferItemsLayout layout = ItemsLayout.SetItemLayout(layouts, offer.items);
		if(layout == null){
			return;
		}
		float oldPriceValue = GetOldPrices(offer);
		if(layout.oldPriceText != null)
			layout.oldPriceText.text = UnlockTypePanel.GetUsdPriceString(oldPriceValue);
		// The percentage is built from the offer's own usd price against the summed old price,
		// with offerInfoTrail appended.
		if(layout.offerInfoValueText != null)
			layout.offerInfoValueText.text = UnlockTypePanel.GetUsdPriceOfferPercentValue(offer.unLockItem.usd, oldPriceValue) + layout.offerInfoTrail;
	}
}

/// <summary>
/// Awake stores the latest instance in Instance. Update calls CheckChangeState every frame and
/// writes the remaining seconds to the showing labels or the waiting label.
/// </summary>
public class SpecialOfferScroll : AnalyticsEvent {
	const string PreShowOffrerIndexPrefsKey = "PreShowOffsetIndex";
	private static SpecialOfferScroll _instance = null;
	public static SpecialOfferScroll Instance {get{return _instance;}private set{_instance = value;}}
	/// <summary>
	/// Static, so it stays true for the rest of the process: only the first Start after launch
	/// begins a fresh showing phase, and later ones resume from PlayerPrefs.
	/// </summary>
	public static bool hasInit = false;
	public float waitTime = 180;
	public float showTime = 180;
	public float currentTime = 0;
	public float nextTargetTime = 0;
	private float _lastRemainTime = 0;
	public UnityEngine.UI.Text waitingTimeRemain;
	public System.Collections.Generic.List<UnityEngine.UI.Text> showingTimeRemains = new System.Collections.Generic.List<UnityEngine.UI.Text>();

	/// <summary>
	/// List index of the offer last made current, kept in PlayerPrefs; it reads -1 when never
	/// stored, so the first lookup starts at index 0.
	/// </summary>
	public static int preShowOffrerIndex{
		get{
			return PlayerPrefs.GetInt(PreShowOffrerIndexPrefsKey, -1);
		}
		set{
			PlayerPrefs.SetInt(PreShowOffrerIndexPrefsKey, value);
		}
	}
	private bool _inShowingItems = false;

	public bool inShowingItems{
		get{
			return _inShowingItems;
		}private set{
			_inShowingItems = value;
		}
	}
	public GameObject specialTimerRoot;
	public GameObject specialItemsPanelRoot;
	public UnlockTypePanel unlockPanel;

	public System.Collections.Generic.List<GameDataEditor.GDESpecialOfferData> specialOfferList = new System.Collections.Generic.List<GameDataEditor.GDESpecialOfferData>();
	public GameDataEditor.GDESpecialOfferData currentOffsetData;
	public System.Collections.Generic.List<SpecialOfferItemsLayout> layouts = new System.Collections.Generic.List<SpecialOfferItemsLayout>();

	/// <summary>
	/// Time.unscaledTime ignores Time.timeScale, so the countdown keeps running while the game is
	/// slowed or paused through time scale.
	/// </summary>
	public static float NowTime(){
		return Time.unscaledTime;
	}

	/// <summary>
	/// 当前index数据的下一个可用的数据。
	/// 若表格都不可用，则返回空
	/// </summary>
	public GameDataEditor.GDESpecialOfferData GetNextAvailableData(){
		return GetNextAvailableData( GDEDataExtensions.GetElementIndex( specialOfferList, currentOffsetData) );
	}

	/// <summary>
	/// Scans circularly starting just after preIndex: with 4 offers and preIndex 2 it checks 3, 0,
	/// 1, 2. An offer already flagged unavailable is skipped without a recheck, because &amp;&amp;
	/// stops before CheckAvailable. The result is null when the list is empty or nothing passes.
	/// </summary>
	public GameDataEditor.GDESpecialOfferData GetNextAvailableData(int preIndex){
		preIndex ++;
		GameDataEditor.GDESpecialOfferData result = null;
		int targetIndex = 0;
		for(int i = 0; i < specialOfferList.Count; i++){
			targetIndex = (preIndex + i) % specialOfferList.Count;
			GameDataEditor.GDESpecialOfferData offerData = specialOfferList[targetIndex];
			if(offerData.available && CheckAvailable(offerData)){
				result = specialOfferList[targetIndex];
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// CashPack items are never checked. Every other item is replaced in offer.items by the data
	/// looked up under its Key, and the first failed check marks the whole offer unavailable. An
	/// offer with no items passes, and the result is stored in offer.available.
	/// </summary>
	public bool CheckAvailable(GameDataEditor.GDESpecialOfferData offer){
		bool available = true;
		for(int i = 0; i < offer.items.Count; i++){
			if(offer.items[i].itemType.Key == GameDataEditor.GDEItemTypeDataKeys.CashPack.ToString()){
				continue;
			}
			offer.items[i] = GDEDataExtensions.TryGetCustom<GameDataEditor.GDEUnLockItemData>( offer.items[i].Key);
			if(!Main.CheckUnlockItemsAvailable(offer.items[i])){
				available = false;
				break;
			}
		}
		offer.available = available;
		return available;
	}

	public void SetItemLayout(GameDataEditor.GDESpecialOfferData offer){
		SetItemLayout(layouts, offer);
	}
	
	public static void SetItemLayout(System.Collections.Generic.List<SpecialOfferItemsLayout> layouts, GameDataEditor.GDESpecialOfferData offer){
		SpecialOfferItemsLayout.SetItemLayout(layouts, offer);
	}

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		specialOfferList = GDEDataExtensions.GetDataList<GameDataEditor.GDESpecialOfferData>();
		// With no offer available at all, the timer is hidden and the component is disabled, so
		// Update stops running.
		if(GetNextAvailableData(preShowOffrerIndex) == null){
			ToggleSpecialOfferTimer(false);
			enabled = false;
			return;
		}
		if(!hasInit){
			hasInit = true;
			// First start in this process: a showing phase begins now with the offer after the
			// persisted index.
			currentTime = NowTime();
			currentOffsetData = GetNextAvailableData(preShowOffrerIndex);

			UpdateTimeValue(currentOffsetData, true);
			ToggleShowingAndWaiting(true);
		}else{
			//以下處理跨越改變時間段的情況
			nextTargetTime = float.Parse( PlayerPrefs.GetString("futureTime_30min", "0") );
			currentOffsetData = GetNextAvailableData(preShowOffrerIndex);
			UpdateTimeValue(currentOffsetData, true);
			if(!CheckChangeState()){
				ToggleShowingAndWaiting(inShowingTimer ,false);
			}
		}
		// This also rewires the panel and layout, persists the index and resets waitTime to the
		// normal value.
		SetTargetOfferData(currentOffsetData, true);
		NotificationCenter.DefaultCenter.AddObserver(this, "PurchaseRewardEvent");
	}

	public void PurchaseRewardEvent(){
		if(currentOffsetData != null && !CheckAvailable(currentOffsetData)){
			ChangeToNextOfferData();
		}
	}

	/// <summary>
	/// Once the deadline has passed, a finished showing phase first advances to the next offer,
	/// then the phase flips and a new deadline is set. If the next offer's normalWaitTime is 600,
	/// its waiting phase lasts 600 s, after which it shows for its showDuration.
	/// </summary>
	private bool CheckChangeState(){
		currentTime = NowTime();
		bool flag = (currentTime > nextTargetTime);
		if(flag){
			if(inShowingTimer){
				ChangeToNextOfferData();
			}
			ToggleShowingAndWaiting(!inShowingTimer);
		}
		return flag;
	}

	// Update is called once per frame
	void Update () {
		CheckChangeState();
		if(inShowingTimer){
			SpecialOfferTime.SetTime(showingTimeRemains, nextTargetTime - currentTime);
		}else{
			SpecialOfferTime.SetTime(waitingTimeRemain, nextTargetTime - currentTime);
		}
	}

	public void showSpecialOfferItems(){
		// The current offer is re-checked first, so an offer that is no longer available is
		// replaced before the panel opens.
		bool flag = !CheckAvailable(currentOffsetData);
		if(flag){
			ChangeToNextOfferData();
		}

		if(specialItemsPanelRoot != null){
			specialItemsPanelRoot.GetComponent<milaTor.Widget.UITween>().SetUIHideByName();
			specialItemsPanelRoot.GetComponent<milaTor.Widget.UITween>().ShowAllThisName();
		}
		inShowingItems = true;
	}

	public void hideSpecialOfferItems(){
		hideSpecialOfferItems(false);
	}

	public void hideSpecialOfferItems(bool withoutTween){
		if(specialItemsPanelRoot != null){
			if(withoutTween)
				specialItemsPanelRoot.GetComponent<milaTor.Widget.UITween>().SetUIHideByName();
			else
				specialItemsPanelRoot.GetComponent<milaTor.Widget.UITween>().HideAllThisName();
		}
		inShowingItems = false;
	}

	public void ToggleSpecialOfferTimer(bool flag){
		if(specialTimerRoot != null && specialTimerRoot.activeSelf != flag){
			specialTimerRoot.SetActive(flag);
		}
	}

	/// <summary>
	/// 0 stand for off, 1 stand for on
	/// </summary>
	public bool inShowingTimer{
		// Kept in PlayerPrefs so the phase outlives this object; a missing key reads as the
		// waiting phase.
		get{
			return PlayerPrefs.GetInt("SpecialOfferTimerShowFlag", 0) == 1;
		}private set{
			PlayerPrefs.SetInt("SpecialOfferTimerShowFlag", value ? 1 : 0);
		}
	}
	[ContextMenu("ChangeToNextOfferData")]
	public void ChangeToNextOfferData(){
		ChangeToNextOfferData(true);
	}	

	/// <summary>
	/// With normalScrollTime false, as after a purchase, the next offer's purchaseWaitTime is used
	/// and a waiting phase starts at once from currentTime. When no offer is left, the timer and
	/// panel are hidden and the component is disabled.
	/// </summary>
	public void ChangeToNextOfferData(bool normalScrollTime){
		GameDataEditor.GDESpecialOfferData offer = GetNextAvailableData(preShowOffrerIndex);
		if(offer == null){
			ToggleSpecialOfferTimer(false);
			hideSpecialOfferItems(true);
			enabled = false;
			return;
		}
		SetTargetOfferData(offer, normalScrollTime);
		if(!normalScrollTime){
			ToggleShowingAndWaiting(false);
		}
	}

	/// <summary>
	/// Sets the target offer data.
	/// ********可能出现的情况********
	/// 当西是奥弗出现的时间很长，而奥弗又没有进行购买的话，当时间到了，将使用不同的ScrollTime。
	/// 
	/// *************************
	/// </summary>
	/// <param name="offer">Offer.</param>
	/// <param name="normalScrollTime">If set to <c>true</c> normal scroll time.</param>
	public void SetTargetOfferData(GameDataEditor.GDESpecialOfferData offer, bool normalScrollTime = true){
		if(unlockPanel != null){
			unlockPanel.SetUnlockType(offer.unLockItem, OnBuySpecialOfferSuccess, true, null);
		}
		SetItemLayout(offer);
		currentOffsetData = offer;
		// Persisting the index makes the next GetNextAvailableData(preShowOffrerIndex) call start
		// after this offer.
		preShowOffrerIndex = specialOfferList.GetElementIndex(offer);
		UpdateTimeValue(offer, normalScrollTime);
	}

	public void UpdateTimeValue(GameDataEditor.GDESpecialOfferData offer, bool normalScrollTime = true){
		showTime = offer.showDuration;
		waitTime = normalScrollTime ? offer.normalWaitTime : offer.purchaseWaitTime;
	}

	/// <summary>
	/// Both phases close the items panel without a tween, and only the showing phase displays the
	/// timer. The new deadline is currentTime plus the phase length, for example 100 + 600 = 700,
	/// saved as a string that Start parses back.
	/// </summary>
	public void ToggleShowingAndWaiting(bool showing, bool resetNextTarget = true){
		inShowingTimer = showing;
		if(showing){
			hideSpecialOfferItems(true);
			ToggleSpecialOfferTimer(true);
		}else{
			hideSpecialOfferItems(true);
			ToggleSpecialOfferTimer(false);
		}

		if(resetNextTarget){
			nextTargetTime = currentTime + (showing ? showTime : waitTime);
			PlayerPrefs.SetString("futureTime_30min", "" + nextTargetTime);
		}
	}

	#region item unlock
	public void OnBuySpecialOfferSuccess(){
		// Rewards every item of the bought offer, then moves on using the purchase wait time.
		for(int i = 0; i < currentOffsetData.items.Count; i++){
			FirstPurchaseControl.RewardItem(this, currentOffsetData.items[i], analyticsKeyWord, true);
		}
		ChangeToNextOfferData(false);
	}
	#endregion
}
