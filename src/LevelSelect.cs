/*
 * Drives the forklift level select screen. GetForkLiftLevelDatas collects and caches every level
 * record whose key starts with the forklift mode name and "_". InitLevels runs at Start and on the
 * InitLevels notification. It splits those levels evenly across the garage cars, one
 * LevelIconGroup page per car, fills the groups with staggered delays, updates the total star
 * display, selects the current car's page and wires up the reward and unlock-all panels. Selecting
 * a page clamps it in the page selector, toggles each group's look and switches the garage car to
 * match.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using milaTor.Widget;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {

    public LevelSelectRewardTypes levelReward;

	public LevelListMaker maker;
	public Text Task1Text;
	public Text Task2Text;
	public Text Task3Text;
    public RectTransform mapPanel;

	public Sprite[] wetherSprites;
	public Image wetherImage;

	public Image star_Main;
    public Image star_Task1;
    public Image star_Task2;

    public Text destStar;
	public Text nowStar;

    public GameObject LockFreemodeImage;

    public int pageElementCount;
    public PageSelectDragerTypes pageSelect;
   
    public UnlockAllItems_Cars unlockAllCars;
    public UnlockAllItems_CarsAndLevels unlockAllCarsAndLevels;
    public UnlockAllItems_Levels unlockAllLevels;
    
    public List<LevelIcon> levels = new List<LevelIcon>();
    public List<GDELevelDataData> levelDatas = new List<GDELevelDataData>();
    public List<LevelIconGroup> levelGroups = new List<LevelIconGroup>();

    /// <summary>
    /// Results are cached in the static list; forceFresh empties it, and an empty cache is always
    /// rebuilt. Each record's reward items are checked as it is added.
    /// </summary>
    public static List<GDELevelDataData> GetForkLiftLevelDatas(bool forceFresh = false)
    {
        if (forceFresh)
        {
            forkliftLevelDatas.Clear();
        }
        if (forkliftLevelDatas.Count == 0)
        {
            string modeHeadString = ModeInfo.GetSington().GetModeData(GDEModeDataDataKeys.Mode_ForkliftLevel).modeName + "_";
            List<string> allCarLevelKeys = new List<string>();
            List<string> retainLevelKeys = GDEDataExtensions.GetKeysList<GDELevelDataData>();
            foreach (string carLevelKey in retainLevelKeys)
            {
                if (carLevelKey.StartsWith(modeHeadString))
                {
                    allCarLevelKeys.Add(carLevelKey);

                    GDELevelDataData levelData = GDEDataExtensions.TryGetCustom<GDELevelDataData>(carLevelKey);
                    LevelSelectRewardTypes.CheckRewardItems(levelData);

                    forkliftLevelDatas.Add(levelData);
                }
            }
        }
        return forkliftLevelDatas;
    }

    /// <summary>
    /// Shared by all instances and kept until GetForkLiftLevelDatas clears it.
    /// </summary>
    public static List<GDELevelDataData> forkliftLevelDatas = new List<GDELevelDataData>();
    public bool disactiveFarPage;

	public static int GetTotalStarCount(List<GDELevelDataData> list)
	{
		int starCount = 0;
		for (int i = 0; i < list.Count; i++)
		{
			starCount += list[i].nowStars;
		}
		return starCount;
	}

    public List<PropertyDisplayer> totalStarPropertys = new List<PropertyDisplayer>();

    // Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, "FreshTaskText");
		NotificationCenter.DefaultCenter.AddObserver(this, "InitLevels");
        NotificationCenter.DefaultCenter.AddObserver(this, "VehicleUnlockFreshSelectGroup");
        InitLevels();
	}

    [ContextMenu("InitLevels")]
    public void InitLevels()
    {
        // Set levels
        levelDatas.Clear();
        // Forces the cached list to be rebuilt before copying it.
        levelDatas.AddRange(GetForkLiftLevelDatas(true));
        for (int i = 0; i < levelDatas.Count; i++)
        {
            LevelSelectRewardTypes.CheckRewardItems(levelDatas[i]);
        }


        // Each level can hold up to three stars, so 20 levels give a full value of 60.
        PropertyDisplayer.SetFullValue(totalStarPropertys, levelDatas.Count * 3);
        PropertyDisplayer.Fill(totalStarPropertys, GetTotalStarCount(levelDatas));

        // Level group
        List<GDECarData> carDatas = Garage.garage.cars;

        // Integer division gives levels per car: 20 levels and 4 cars give 5 per page, while with
        // 22 levels the last 2 fall in no group. There must be at least one car.
        pageElementCount = levelDatas.Count / carDatas.Count;

        // Check level groups count
        if (levelGroups.Count == 0)
        {
            // Groups are built once and reused on later calls; carDatas needs an entry for every
            // group.
            levelGroups = maker.MakeList<LevelIconGroup>(carDatas.Count);
        }

        pageSelect.SetMaxPage(levelDatas.Count, pageElementCount);

        // Prepare list for each level group.
        for (int i = 0; i < levelGroups.Count; i++)
        {
            LevelIconGroup group = levelGroups[i];

            GDECarData carData = carDatas[i];
            List<GDELevelDataData> datas = levelDatas.GetRange(i * pageElementCount, pageElementCount);

            // Pages further from the current car fill later, 0.5 s per step: with car 1 selected,
            // group 3 waits 1 s while group 1 fills at once.
            float smallCarDelayTime = Mathf.Abs(i - Garage.garage.nowCar) * 0.5f;


            if (smallCarDelayTime <= 0)
            {
                group.SetData(carData, datas);
            }
            else
            {
                DOVirtual.DelayedCall(smallCarDelayTime, () =>
                {
                    // The false argument keeps the delay on scaled time.
                    group.SetData(carData, datas);
                }, false);
            }
        }

        FreshSelectGroup(Garage.garage.nowCar);
        FreshStarNumber();

        // Reward interface
        if (levelReward != null)
        {
            levelReward.levelSelect = this;

            // The level finish reward check runs 1.5 s later, also on scaled time.
            DOVirtual.DelayedCall(1.5f, () =>
            {
                levelReward.DetectLevelFinishReward();
            }, false);
        }

        // Unlock all cars panel
        if (unlockAllCars != null)
        {
            unlockAllCars.SetGarage(Garage.garage);
        }

        // Unlock all cars and levels panel
        if (unlockAllCarsAndLevels != null)
        {
            unlockAllCarsAndLevels.levelSelect = this;
            unlockAllCarsAndLevels.SetGarage(Garage.garage);
        }

        // Unlock all levels panel
        if (unlockAllLevels != null)
        {
            unlockAllLevels.levelSelect = this;
            unlockAllLevels.SetDatas(levelDatas);
        }
    }

    // Update is called once per frame
    public int maxOffset;
    void Update ()
	{
        if (disactiveFarPage)
        {
            // While the page selector is moving or being dragged, neighbours stay active: on page
            // 2 groups 1 to 3 stay active, otherwise only group 2.
            maxOffset = pageSelect.inMoving || pageSelect.draging ? 1 : 0;

            for (int i = 0; i < levelGroups.Count; i++)
            {
                UnlockTypePanel.ToggleOjectActive(levelGroups[i], Mathf.Abs(i - pageSelect.nowPage) <= maxOffset);
            }
        }
	}

	public void SetTargetPage(LevelIcon evt)
	{
	    // The icon's index divided by the page size gives its page: index 7 with 5 per page goes
	    // to page 1. An icon not in levels gives -1, which divides to page 0.
	    pageSelect.SetAndClampNowPageIndex(levels.IndexOf(evt)/pageElementCount);
    }

    public void VehicleUnlockFreshSelectGroup()
    {
        // Refreshes the current page only once its car has been unlocked.
        if(levelGroups[pageSelect.nowPage].carData.isunlock)
        {
            FreshSelectGroup(pageSelect.nowPage);
        }
    }

    public void FreshSelectGroup(LevelIconGroup evt)
    {
        // A group not in the list gives -1, which is passed on to the page selector as is.
        FreshSelectGroup(levelGroups.IndexOf(evt));
    }

	public void FreshSelectGroup(int index)
	{
        // The page the selector keeps is read back, so the groups and the garage car follow the
        // page actually set.
        pageSelect.SetAndClampNowPageIndex(index);
	    index = pageSelect.nowPage;

        for (int i = 0; i < levelGroups.Count; i++)
	    {
	        levelGroups[i].ToggleSelect(index == i);
	    }
            
        Garage.garage.ChangeCarByLevelSelect(index);
    }

    public void FreshStarNumber()
	{
	}

	public void FreshTaskText()
	{
		// weather counts from 1: weather 1 picks the first sprite.
		wetherImage.sprite = wetherSprites[Main.Sington().GetNowLevelData(Main.Sington().GetNowModeData().nowlevel).weather - 1];
	}

	public void Back()
	{
		ChangeScene.StartChange("Cover",2f);
	}

	public void OnCloseTaskPanel()
	{
		UITween.HideTween("TaskPanel",true);
	}

	public void OnPlay()
	{
		ChangeScene.StartChange("Garage", 2f);
	}

	public void FreshMapPosition()
	{
		// nowlevel counts from 1 into maker's list; negating the icon's position moves the map so
		// that icon comes to the panel's origin.
		float x = -maker.list[Main.Sington().GetUserData().nowlevel - 1].GetComponent<RectTransform>().anchoredPosition.x;
		float y = -maker.list[Main.Sington().GetUserData().nowlevel - 1].GetComponent<RectTransform>().anchoredPosition.y;
		// With a single loop the yoyo never plays back, so the map eases to that spot once over
		// 1.5 s.
		mapPanel.DOAnchorPos(new Vector2(x, y), 1.5f).SetLoops(1, LoopType.Yoyo).OnComplete(FreshMapPositionOver);
	}

	public void FreshMapPositionOver()
	{

	}

    public void OnShowTipIconClick()
    {
        UITween.ShowTween("LevelSceneFreeModeTip", true);
    }

    public void OnHideTipIconClick()
    {
        UITween.HideTween("LevelSceneFreeModeTip", true);
    }
}
