/*
 * Lists every achievement. On Awake it builds one AchievementItem per achievement key through the
 * list maker and binds each to its data by position. FreshAchievementPanelData reloads that data,
 * tells every row to redraw and updates the cup counter. Rows call it after a reward is claimed,
 * and it also runs on the "FreshAchievementPanelData" notification.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;
using milaTor.Widget;
using DarkTonic.MasterAudio;
using ExtensityMethodLibrary;

public class AchievementPanel : milaTor.Widget.Widget {
	public List<AchievementItem> achievements;
	public LevelListMaker maker;



	public Button closeButton;

	public Text cupNumber;
	public RectTransform moveRoot;
	List<GameObject> achievementsList=new List<GameObject>();
	List<string> allAchievementKeys = new List<string>();
	public int nowDestItem=0;
	// Use this for initialization
	void Start () {
	
	}
	protected override void Awake ()
	{
		base.Awake ();
		NotificationCenter.DefaultCenter.AddObserver (this, "FreshAchievementPanelData");
		closeButton.onClick.AddListener (OnClose);
		
		
		allAchievementKeys = GDEDataExtensions.GetKeysList<GDEAchievementData>();
		// Item i is bound to key i and gets i as its _number, so GetKeysList must return keys in
		// the same order in Awake and in later refreshes.
		achievementsList = maker.MakeList(allAchievementKeys.Count);
		
		for (int i=0; i<achievementsList.Count; i++) {
			GDEAchievementData nData=null;
			GDEDataExtensions.TryGetCustom<GDEAchievementData>(allAchievementKeys[i],out nData);
			AchievementItem item=achievementsList [i].GetComponent<AchievementItem> ();
			achievements.Add( item);
			item.achievementData=nData;
			item._number=i;
		}
	}
	public void FreshAchievementPanelData()
	{
		allAchievementKeys = GDEDataExtensions.GetKeysList<GDEAchievementData>();
		
		for (int i=0; i<achievements.Count; i++) {
			GDEAchievementData nData=null;
			GDEDataExtensions.TryGetCustom<GDEAchievementData>(allAchievementKeys[i],out nData);
						AchievementItem item=achievementsList [i].GetComponent<AchievementItem> ();
			item.achievementData=nData;
					}

		// Every AchievementItem observes "SetStage", so this one post redraws all rows.
		NotificationCenter.DefaultCenter.PostNotification (this, "SetStage");
		FreshPosition ();

		
		
		// Shows collected cups over all cups, e.g. "7/40".
		cupNumber.text = AchievementManager.GetSington ().getNowCupNumber ().ToString () + "/" + AchievementManager.GetSington ().getAllCupNumber ().ToString ();
		
	}
	public void OnEnable()
	{
		cupNumber.text = AchievementManager.GetSington ().getNowCupNumber ().ToString () + "/" + AchievementManager.GetSington ().getAllCupNumber ().ToString ();
	}
	public void OnClose()
	{
		// Closing is left to whichever observer handles "OnPanelBack".
		NotificationCenter.DefaultCenter.PostNotification (this, "OnPanelBack");
	}

	public void FreshPosition()
	{
	}

}
