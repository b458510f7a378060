/*
 * Runs one forklift game session: a countdown timer, loading levels or career waves from
 * Resources, the win and fail flow, money rewards, tips, music and the guidance arrow. Start reads
 * the current mode data, builds the level prefab (or the career mission root and its first wave),
 * seeds the timer and the forklift box list, then calls OnGameStart. Update runs the timer, and
 * when it reaches zero it sets isFail and goes through showAskAD to either a save-me offer or
 * ShowFail. The "MissionComplete" notification either loads the next career wave or ends the game
 * with one of three win screens after a 2-second delay. Awake stores the instance in the static
 * single, and the static events OnGameStarted and OnGameEnded announce state changes.
 */
using System.Collections.Generic;
using UnityEngine;
using ExtensityMethodLibrary;
using DarkTonic.MasterAudio;
using milaTor.Widget;
using DG.Tweening;

public class CarParkGameRule : MonoBehaviour
{
    /// <summary>
    /// Only OnGameStart (running) and OnGameEnd (stop) assign this in this class; starting and
    /// pause are never set here.
    /// </summary>
    public enum GameState
    {
        starting,
        running,
        pause,
        stop
    }

    /// <summary>
    /// Records the cause of the last failure: Update sets TimeOut and ShowOutSideOver sets Crashed.
    /// </summary>
    public enum FailState
    {
        TimeOut,
        Crashed
    }

    /// <summary>
    /// Seconds left in the level. Start and each career wave overwrite it from levelData.Time, and
    /// ShowWinUI compares it to the star thresholds and pays exmoney per remaining whole second.
    /// </summary>
    public float time = 100;
    public int level = 1;
    /// <summary>
    /// When true, Update counts time down. When false and time is still positive, Update counts it
    /// up instead. OnGameEnd clears it and the restart paths set it again.
    /// </summary>
    public bool decreaseTime = true;
    public GameState gameState = GameState.running;
    public FailState failState = FailState.Crashed;
    public SmoothFollow followCamera;
    public EasyTrafficSystem trafficSystem;
    public SkyCurvy skyCurvy;
    public InGameMission ingameMission;
    public MissionArrow arrow;
    public CarParkUICtrl uiCtrl;
    public VehicleMachineCtrl userCar;
    public string nowCameraName;
    /// <summary>
    /// Latch that makes the time-out branch in Update fire only once. SavemeSuccess and addGameTime
    /// clear it.
    /// </summary>
    public bool isFail;
    /// <summary>
    /// In an editor level, Start turns off the countdown, and Update only adds time, and only while
    /// decreaseTime is true.
    /// </summary>
    public bool EditorLevel;
    /// <summary>
    /// Passed to ingameMission.GetNearestTarget. ChangeToLookOther sets it and turns the arrow red;
    /// ChangeToLookMain clears it and turns the arrow green.
    /// </summary>
    public bool arrowLookOther;

    /// <summary>
    /// Candidates for GetTargetForkliftBox. Start and every career wave load append to it, and
    /// GetNearestItem runs ExtensityMethod.ClearNullItem on it before each search.
    /// </summary>
    public List<ForkliftBox> forkliftBoxItems = new List<ForkliftBox>();

    /// <summary>
    /// Delay in seconds before DelayHideTip hides the level tip text.
    /// </summary>
    public int levelTipTime = 8;

    /// <summary>
    /// Position in MusicList for PlayNextMuisc. It is set to -1 when the list runs out, so the next
    /// call moves to 0 and starts the "InGame" playlist again.
    /// </summary>
    public int nowMuiscIndex;
    public string[] MusicList;

    /// <summary>
    /// Set to the instance in Awake, so it refers to the most recently awakened rule.
    /// </summary>
    public static CarParkGameRule single;
    /// <summary>
    /// Seconds that addGameTime adds after a successful save-me in challenge mode.
    /// </summary>
    public float mode4AddTime = 30;
    private float s1Time;
    private float s2Time;
    private float s3Time;

    public TwoCityScene twoCityScene;
    public GameDataEditor.GDELevelDataData levelData;
    public EasyPrefabNode levelInstantiateItem;
    public GameDataEditor.GDEModeDataData modeData;

    /// <summary>
    /// Read from the ModeInfo singleton on every access rather than cached, unlike modeData.
    /// </summary>
    public GameDataEditor.GDEModeDataDataKeys modeType
    {
        get
        {
            return ModeInfo.GetSington().nowModeType;
        }
    }

    /// <summary>
    /// ToggleSkipButton will not show the skip button before this career wave. With 3, waves 1 and
    /// 2 keep it hidden.
    /// </summary>
    public int minSkipAnimationWave = 3;
    /// <summary>
    /// The int overload of Random.Range excludes the maximum, so (10, 20) yields 10 to 19.
    /// </summary>
    public Vector2 guidePointRewardRange;
    /// <summary>
    /// Career level numbers for which, before an old wave is destroyed, each mission node's box
    /// area calls SetForkliftBoxOnlyOnView with missionRoot's transform.
    /// </summary>
    public List<int> keepForkliftBoxItemLevels = new List<int>();
    [Header("Career Info")]
    public EasyPrefabNode missionRoot;
    /// <summary>
    /// 1-based wave number. LoadCareerMission resets it to 1 for a new mission and adds one for
    /// each later wave.
    /// </summary>
    public int currentCareerWave;
    /// <summary>
    /// Sum of needBoxNumber over the current wave's mission nodes. Two nodes needing 3 and 2 boxes
    /// give 5.
    /// </summary>
    public int currentCareerWaveItemCount;
    public ForkliftMissionNode[] missionNodes;
    public GameDataEditor.GDEForkLiftCareerData missionData;
    /// <summary>
    /// Filled with five copies of the level's starting time in Start; mode6FreshTime takes the
    /// largest entry.
    /// </summary>
    public float[] timeList;
    /// <summary>
    /// Handler for the "GuidePointReward" notification registered in Start. It draws a random
    /// amount from guidePointRewardRange and pays it through RewardMoney.
    /// </summary>
    public void GuidePointReward()
    {
        int rewardValue = Random.Range((int) guidePointRewardRange.x, (int) guidePointRewardRange.y);
        RewardMoney(rewardValue);
    }

    public List<RewardAnimType> additionRewardAnimTypes = new List<RewardAnimType>();

    /// <summary>
    /// Main.EarnMoney runs only in the animation's completion callback, so the balance changes when
    /// the reward animation reports completion, not at once.
    /// </summary>
    private void RewardMoney(int rewardValue)
    {
        RewardAnimType.PlayRewardAnim(additionRewardAnimTypes, FinalPosition.PositionType.Money, null,
            rewardValue.ToString(), () => { Main.EarnMoney(rewardValue); });
    }

    /// <summary>
    /// Current index into UserVehicles' list, used by ChangeVehicle to cycle through cars.
    /// </summary>
    private int number = 0;

    /// <summary>
    /// Returns null unless the player's vehicle is a ForkliftMachineCtrl with a forkliftControl.
    /// Distances are measured from its onTruckCamera, not from the vehicle body.
    /// </summary>
    public ForkliftBox GetTargetForkliftBox()
    {
        VehicleMachineCtrl forkliftCtrl = UserVehicles.GetSington().vehicleMachineCtrl;
        ForkliftMachineCtrl car = (forkliftCtrl == null) ? null : forkliftCtrl as ForkliftMachineCtrl;
        if (car == null || car.forkliftControl == null)
        {
            return null;
        }
        Transform from = car.forkliftControl.onTruckCamera.transform;
        ForkliftBox item = GetNearestItem<ForkliftBox>(from, ref forkliftBoxItems);
        return item;
    }

    /// <summary>
    /// Linear scan for the closest box. It skips boxes that have isonBox set but isOnForklift
    /// unset, and returns null if nothing qualifies. Example: boxes at 5 (on a box, not on the
    /// forklift), 8 and 3 units give the one at 3. The list is passed by ref because ClearNullItem
    /// takes it by ref.
    /// </summary>
    public static T GetNearestItem<T>(Transform from, ref List<T> list) where T : ForkliftBox
    {
        T item = null;
        ExtensityMethod.ClearNullItem(ref list);
        float minDis = float.MaxValue;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].isonBox && !list[i].isOnForklift)
            {
                continue;
            }

            float dis = (list[i].transform.position - from.position).magnitude;
            if (minDis > dis)
            {
                item = list[i];
                minDis = dis;
            }
        }

        return item;
    }

    public delegate void GameStart();

    public static event GameStart OnGameStarted;

    public delegate void GameEnd();

    public static event GameEnd OnGameEnded;


    /// <summary>
    /// The null check lets the event fire safely when nobody has subscribed.
    /// </summary>
    public void OnGameStart()
    {
        gameState = GameState.running;
        if (OnGameStarted != null)
        {
            OnGameStarted();
        }
    }

    /// <summary>
    /// Besides announcing the end, this stops the countdown and pauses all playlists; SavemeSuccess
    /// resumes them.
    /// </summary>
    public void OnGameEnd()
    {
        gameState = GameState.stop;
        if (OnGameEnded != null)
        {
            OnGameEnded();
        }
        MasterAudio.PauseAllPlaylists();
        decreaseTime = false;
    }

    /// <summary>
    /// Resets the global time scale, which the win, fail, crash and pause paths here set to 0 or
    /// 0.5, then fades the black panel to transparent over one second and hides it in
    /// BlackPanelChangeOver.
    /// </summary>
    void Awake()
    {
        single = this;
        CityScene.CheckCityScene();
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        TimeManager.scale = 1f;
        uiCtrl.blackPanel.gameObject.SetActive(true);
        uiCtrl.blackPanel.DOColor(new Color(0, 0, 0, 0), 1f).OnComplete(BlackPanelChangeOver);
    }

    public void BlackPanelChangeOver()
    {
        
        uiCtrl.blackPanel.gameObject.SetActive(false);
    }

    void Start()
    {
        RewardAnimType.Init(additionRewardAnimTypes);
        // The observer names match the methods GuidePointReward and MissionComplete in this class.
        NotificationCenter.DefaultCenter.AddObserver(this,"GuidePointReward");
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        modeData = ModeInfo.GetSington().GetNowModeData(true);
        // Career mode loads levelData per wave inside LoadCareerMission, so it is skipped here.
        if (modeData.Key != GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer.ToString())
        {
            levelData = Main.Sington().GetNowModeLevelData(modeData.nowlevel);
        }
        if (!EditorLevel)
        {
            decreaseTime = true;

            if (modeData.Key == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftLevel.ToString())
            {
                // For level 3 this loads "Level/<modeName_Show>/Level3". AutoCreat is turned off
                // before LoadAsset so the node loads once, here.
                levelInstantiateItem = ((GameObject)Instantiate(Resources.Load("Level/" + modeData.modeName_Show + "/Level" + modeData.nowlevel))).GetComponent<EasyPrefabNode>();
                levelInstantiateItem.AutoCreat = false;
                levelInstantiateItem.LoadAsset();
            }
            else
            if (modeData.Key == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftChallenge.ToString())
            {
                // Challenge levels run without the traffic system and load their prefab by level
                // key instead of "Level<n>".
                trafficSystem.gameObject.SetActive(false);
                levelInstantiateItem = ((GameObject)Instantiate(Resources.Load("Level/" + modeData.modeName_Show + "/" + Main.GetNowModeLevelKey(modeData.nowlevel)))).GetComponent<EasyPrefabNode>();
                levelInstantiateItem.AutoCreat = false;
                levelInstantiateItem.LoadAsset();
            }
            else if(modeData.Key == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer.ToString())
            {
                // Passes false for checkKeepForkliftItem because there is no previous wave whose
                // boxes could be kept.
                LoadCareerMission(true,false);
            }
        }
        else
        {
            decreaseTime = false;
            time = 1f;
        }
        
        if (modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftChallenge)
        {
            // The challenge tip appears only on the first challenge entry ever, tracked by the
            // "firstEnter" PlayerPrefs key, which defaults to 1. Other modes show tip 2 on level
            // 1.
            if (PlayerPrefs.GetInt("firstEnter", 1) == 1)
            {
                Invoke("showTip1", 2f);
                PlayerPrefs.SetInt("firstEnter", 0);
            }
        }
        else if (modeData.nowlevel == 1)
        {
            Invoke("showTip2", 2f);
        }
        // Runs for every mode; in career mode levelData was just loaded for wave 1 by
        // LoadCareerMission.
        time = levelData.Time;
        timeList = new float[5];
        for (int i = 0; i < 5; i++)
        {
            timeList[i] = time;
        }
        Invoke("PlayMusic", 0.1f);
        ShowLevelTip();
        ChangeToLookMain();
        // The arrow target is refreshed once a second, starting 0.2 s after Start.
        InvokeRepeating("FreashLookTarget", 0.2f, 1f);
        OnGameStart();
        ToggleSkipButton(false);
        // Career mode already appended its boxes inside LoadCareerMission, so only other modes add
        // them here.
        if (modeData.Key != GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer.ToString() && levelInstantiateItem != null)
        {
          
            forkliftBoxItems.AddRange(levelInstantiateItem.GetComponentsInChildren<ForkliftBox>());
         
        }
    }

    /// <summary>
    /// Overload used by MissionComplete for later waves; it keeps boxes for the levels in
    /// keepForkliftBoxItemLevels.
    /// </summary>
    public void LoadCareerMission(bool initMission)
    {
        LoadCareerMission(initMission,true);
    }

    /// <summary>
    /// With initMission it restarts at wave 1, reloads missionData and rebuilds missionRoot from
    /// "Level/&lt;modeName_Show&gt;/&lt;level key&gt;". Otherwise it moves to the next wave. Either
    /// way it replaces the wave prefab, resets the timer and box count, and refreshes the mode UI.
    /// </summary>
    public void LoadCareerMission(bool initMission,bool checkKeepForkliftItem)
    {
        // Completed missions are counted per wave, so the counter starts again at zero.
        ingameMission.completeMissionNumber = 0;
        if (initMission)
        {
            // Lets OnNextLevel act again once this new mission ends.
            hasClickNextLevel = false;
            currentCareerWave = 1;
            missionData = Main.GetNowModeLevelKey(modeData.nowlevel).TryGetCustom<GameDataEditor.GDEForkLiftCareerData>();
        }
        else
        {
            currentCareerWave++;
        }
        // Must follow the wave update so it fetches data for the wave about to load.
        levelData = Main.Sington().GetNowModeLevelWaveData(modeData.nowlevel, currentCareerWave);
        string path = "Level/" + modeData.modeName_Show + "/" + Main.GetNowModeLevelKey(modeData.nowlevel);  
        if (initMission)
        {
            
            if (missionRoot != null)
            {
                missionRoot.CleanNodes();
                Destroy(missionRoot.gameObject);
            }
            Debug.Log("missionRoot path : " + path);
            missionRoot = ((GameObject) Instantiate(Resources.Load(path))).GetComponent<EasyPrefabNode>();
            missionRoot.AutoCreat = false;
            missionRoot.LoadAsset();
        }
        // With level key K and wave 2 the path becomes "Level/<modeName_Show>/K_Wave2".
        path = path + "_Wave" + currentCareerWave;    
        
        if (levelInstantiateItem != null)
        {
            // Must run before the old wave is destroyed, because it still reads the old wave's
            // missionNodes.
            if (missionNodes != null && checkKeepForkliftItem)
            {
                if (keepForkliftBoxItemLevels.Contains(modeData.nowlevel))
                {
                    for (int i = 0; i < missionNodes.Length; i++)
                    {
                        missionNodes[i].forkliftBoxArea.SetForkliftBoxOnlyOnView(missionRoot.transform);
                    }
                }
            }
            levelInstantiateItem.CleanNodes();
            Destroy(levelInstantiateItem.gameObject);
        }
       
        
        
        // The new wave prefab is created only after the previous one is cleaned and destroyed.
        levelInstantiateItem = ((GameObject)Instantiate(Resources.Load(path))).GetComponent<EasyPrefabNode>();
        levelInstantiateItem.AutoCreat = false;
        levelInstantiateItem.LoadAsset();
        time = levelData.Time;
        decreaseTime = true;

        currentCareerWaveItemCount = 0;
        // Replaces the node array with the new wave's nodes, which the next call's keep-box step
        // will read.
        missionNodes = levelInstantiateItem.GetComponentsInChildren<ForkliftMissionNode>();
        
        for (int i = 0; i < missionNodes.Length; i++)
        {
            currentCareerWaveItemCount += missionNodes[i].needBoxNumber;
        }
        uiCtrl.GetNowModeUI().UpdateInfo();
        if (initMission)
        {
            // The preview opens half a second later, and only for a wave-1 load.
            DOVirtual.DelayedCall(0.5f, () => { uiCtrl.OpenPreview(); });
        }
        ToggleSkipButton(false);
        if (levelInstantiateItem != null)
        {
            forkliftBoxItems.AddRange(levelInstantiateItem.GetComponentsInChildren<ForkliftBox>());
            
        }
            
        if (missionRoot != null)
        {
            // missionRoot is not rebuilt between waves, so its boxes are appended again each wave.
            // The duplicates do not change which box GetNearestItem returns.
            forkliftBoxItems.AddRange(missionRoot.GetComponentsInChildren<ForkliftBox>());        
        }
            
    }

    /// <summary>
    /// Starts the SuccessNode found under the current wave, driving the wave to its completion
    /// path.
    /// </summary>
    [ContextMenu("SkipToFinishCareerMission")]
    public void SkipToFinishCareerMission()
    {
        if (levelInstantiateItem != null)
        {
            SuccessNode missionNode = levelInstantiateItem.GetComponentInChildren<SuccessNode>();
            missionNode.MissionStart();
        }
    }

    /// <summary>
    /// Hiding is always allowed; showing is allowed only from minSkipAnimationWave onward.
    /// </summary>
    public void ToggleSkipButton(bool flag)
    {
        if (flag && currentCareerWave < minSkipAnimationWave)
        {
            flag = false;
        }
        UnlockTypePanel.ToggleOjectActive(uiCtrl.skipButton, flag);
    }

    /// <summary>
    /// Takes the largest of timeList. Since Start fills all five entries with the same value, this
    /// gives the starting time unless the entries are changed elsewhere.
    /// </summary>
    public void mode6FreshTime()
    {
        time = Mathf.Max(timeList);
    }

    /// <summary>
    /// In-place ascending insertion sort: each element shifts left past larger ones, so [3,1,2]
    /// becomes [1,2,3].
    /// </summary>
    public void Sort(float[] list)
    {
        for (int i = 1; i < list.Length; i++)
        {
            float temp = list[i];
            int j;
            for (j = i; j > 0 && list[j - 1] > temp; j--)
            {
                list[j] = list[j - 1];
            }
            list[j] = temp;
        }
    }

    public void showTip1()
    {
        Instantiate(Resources.Load("Tip1"));
    }

    public void showTip2()
    {
        Instantiate(Resources.Load("Tip2"));
    }

    public void showTip3()
    {
        Instantiate(Resources.Load("Tip3"));
    }

    /// <summary>
    /// Shows the current level's mission1 text. A DelayHideTip call after levelTipTime seconds
    /// hides it, and the tip button stays hidden until then.
    /// </summary>
    public void ShowLevelTip()
    {
        string tipStr = Main.Sington().GetNowModeData().nowLevelData.mission1;
        uiCtrl.levelTipText.GetComponent<UnityEngine.UI.Text>().text = tipStr;
        uiCtrl.levelTipText.GetComponent<UITween>().SetHide();
        uiCtrl.levelTipText.GetComponent<UITween>().ShowAllThisName();
        Invoke("DelayHideTip", levelTipTime);
        uiCtrl.TipButton.SetActive(false);
    }

    /// <summary>
    /// Each click schedules its own DelayHideTip, so repeated clicks queue repeated hides.
    /// </summary>
    public void OnTipButtonClick()
    {
        uiCtrl.levelTipText.GetComponent<UITween>().ShowAllThisName();
        Invoke("DelayHideTip", levelTipTime);
    }

    public void DelayHideTip()
    {
        if (!uiCtrl.TipButton.activeSelf)
        {
            uiCtrl.TipButton.SetActive(true);
        }

        uiCtrl.levelTipText.GetComponent<UITween>().HideAllThisName();
    }

    /// <summary>
    /// Refreshes the vehicle list, then moves to the next index with wraparound. The first call
    /// picks index 1; with 3 vehicles, index 2 wraps to 0.
    /// </summary>
    public void ChangeVehicle()
    {
        UserVehicles.GetSington().SearchVehicle();
        if (UserVehicles.GetSington().vehicles.Count > 0)
        {
            number++;
            if (number >= UserVehicles.GetSington().vehicles.Count)
            {
                number = 0;
            }
            UserVehicles.GetSington().ChangeVehicle(UserVehicles.GetSington().vehicles[number].gameObject, () => { });
        }
    }

    /// <summary>
    /// Runs every second. It clears the arrow target while a vehicleQuanLookAt is set, and switches
    /// back to the main target when "look other" finds nothing.
    /// </summary>
    void FreashLookTarget()
    {
        if (UserVehicles.GetSington().nowUserCar == null)
        {
            return;
        }

        if (UserVehicles.GetSington().vehicleQuanLookAt != null)
        {
            arrow.lookTarget = null;
        }
        else
        {
            arrow.lookTarget = ingameMission.GetNearestTarget(UserVehicles.GetSington().nowUserCar.transform, arrowLookOther);
        }

        if (arrowLookOther && arrow.lookTarget == null)
        {
            ChangeToLookMain();
        }
    }

    public void ChangeToLookOther()
    {
        arrow.ChangeColor(Color.red);
        arrowLookOther = true;
    }

    public void ChangeToLookMain()
    {
        arrow.ChangeColor(Color.green);
        arrowLookOther = false;
    }

    /// <summary>
    /// Waits one second before freezing the camera and starting the crash sequence.
    /// </summary>
    public void CarDead()
    {
        Invoke("DeadAndSetCameraFix", 1f);
    }

    /// <summary>
    /// A new empty object at the car's last pose becomes the follow target, so the camera holds
    /// that spot instead of tracking the car.
    /// </summary>
    void DeadAndSetCameraFix()
    {
        GameObject fixCamera = new GameObject();
        fixCamera.transform.position = UserVehicles.GetSington().nowUserCar.transform.position;
        fixCamera.transform.eulerAngles = UserVehicles.GetSington().nowUserCar.transform.eulerAngles;
        followCamera.target = fixCamera.transform;
        followCamera.ChangeCameraByName("CarBack", true);
        followCamera.nowFollowData.useShake = false;
        ShowOutSideOver();
    }

    public void ChangeBackCameraAngle45()
    {
        followCamera.GetComponent<CarBackCameraDeal>().useAngel = true;
    }

    public void ChangeBackCameraAngle0()
    {
        if (followCamera != null)
        {
            followCamera.GetComponent<CarBackCameraDeal>().useAngel = false;
        }
    }

    /// <summary>
    /// Example with two tracks: from index 0 it plays track 1. The next call goes past the end,
    /// stops the playlist, returns an empty string and sets -1. The call after that reaches 0,
    /// starts "InGame" and plays track 0.
    /// </summary>
    public string PlayNextMuisc()
    {
        nowMuiscIndex++;
        if (nowMuiscIndex < MusicList.Length)
        {
            if (nowMuiscIndex == 0)
            {
                MasterAudio.StartPlaylist("InGame");
            }
            MasterAudio.TriggerPlaylistClip(MusicList[nowMuiscIndex]);
            return MusicList[nowMuiscIndex];
        }
        MasterAudio.StopPlaylist();
        nowMuiscIndex = -1;
        return string.Empty;
    }

    /// <summary>
    /// Forklift level mode uses the "InGame_CareerMode" playlist; every other mode uses
    /// "InGame_Forklift".
    /// </summary>
    void PlayMusic()
    {
        if (modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftLevel)
        {
            MasterAudio.StartPlaylist("InGame_CareerMode");
        }
        else
        {
            MasterAudio.StartPlaylist("InGame_Forklift");
        }
        
    }

    /// <summary>
    /// Time drops only while the player is controlling a vehicle and the mode is not challenge, so
    /// Update never runs the challenge timer down. The time-out check below runs on every branch,
    /// guarded by isFail.
    /// </summary>
    void Update()
    {
        if (!EditorLevel)
        {
            if (time > 0)
            {
                if (decreaseTime)
                {
                    if (UserVehicles.GetSington().inControling && ModeInfo.GetSington().nowModeType != GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftChallenge)
                        time -= Time.deltaTime;
                }
                else
                {
                    // Reached when decreaseTime is off, for example after OnGameEnd, so remaining
                    // time counts up.
                    time += Time.deltaTime;
                }
            }
        }
        else
        {
            if (decreaseTime)
            {
                time += Time.deltaTime;
            }
        }
        // Fires once per failure: the message shows, then showAskAD follows one second later.
        if (time <= 0 && !isFail)
        {
            isFail = true;
            uiCtrl.ShowInfo("Time Out!");
            DOVirtual.DelayedCall(1f, showAskAD);
            MasterAudio.PlaySound("TimeOut");
            failState = FailState.TimeOut;
        }
    }

    /// <summary>
    /// Challenge and career modes pause the game and offer the save-me panel, with SavemeSuccess
    /// and ShowFail as its outcomes. Other modes fail at once.
    /// </summary>
    void showAskAD()
    {
        UITween.HideTween("ShowInfo");
        if (modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftChallenge ||
            modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer)
        {
            OnGameEnd();
            TimeManager.scale = 0;
            SavemePanel.Show(uiCtrl.savemePanel, SavemeSuccess,
                ShowFail);
        }
        else
        {
            ShowFail();
        }
    }

    [ContextMenu("SavemeSuccess")]
    public void SavemeSuccess()
    {
        MasterAudio.ResumeAllPlaylists();
        if (modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftChallenge)
        {
            addGameTime();
        }
        else
        {
            isFail = false;
            uiCtrl.CloseFail();
            decreaseTime = true;
            time = levelData.Time;
            TimeManager.scale = 1;
            OnGameStart();
        }
    }

    /// <summary>
    /// Adds time to what is left; a time-out at about 0 with mode4AddTime 30 resumes with about 30
    /// seconds. It also posts "addADTime".
    /// </summary>
    public void addGameTime()
    {
        time += mode4AddTime;
        NotificationCenter.DefaultCenter.PostNotification(this, "addADTime");
        isFail = false;
        decreaseTime = true;
        TimeManager.scale = 1f;
        OnGameStart();
    }

    /// <summary>
    /// Closes the pause panel, if it is open, before showing the fail screen.
    /// </summary>
    public void Mode4ShowFail()
    {
        if (uiCtrl.GetNowModeUI().pause.activeSelf == true)
        {
            uiCtrl.GetNowModeUI().pause.SetActive(false);
        }
        ShowFail();
    }

    /// <summary>
    /// Ends the game, shows an interstitial, freezes time and opens the fail UI.
    /// </summary>
    void ShowFail()
    {

        OnGameEnd();
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        TimeManager.scale = 0;
        uiCtrl.OpenFail();
    }

    /// <summary>
    /// The crash path runs at half speed for two seconds and then shows the fail screen.
    /// </summary>
    void ShowOutSideOver()
    {
        TimeManager.scale = 0.5f;
        uiCtrl.ShowInfo("CRASHED!");
        failState = FailState.Crashed;
        DOVirtual.DelayedCall(2f, ShowFail);
        MasterAudio.PlaySound("TimeOut");
    }

    /// <summary>
    /// Stops OnNextLevel from acting twice; wave-1 loads in LoadCareerMission reset it.
    /// </summary>
    private bool hasClickNextLevel;
    /// <summary>
    /// For a career wave that is not the last, it pays the wave money, loads the next wave and
    /// returns without a win screen. Otherwise it runs at half speed, stops music and shows the
    /// matching win screen two seconds later.
    /// </summary>
    void MissionComplete(NotificationCenter.Notification note)
    {
        levelData.isCompleted = true;
        AchievementManager.GetSington().StoreValue_CraneModeLevelCompleteNumber();
        if (modeData.Key == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer.ToString())
        {
            RewardMoney(levelData.money);
            // With waveCount 3, waves 1 and 2 load the next wave and wave 3 falls through to the
            // win path.
            if (currentCareerWave != missionData.waveCount)
            {
                RatemeLevelHandler.Instance.CompleteLevelWithoutDialog(levelData.Key);
                LoadCareerMission(false);
                return;
            }
            missionData.isCompleted = true;
            if (uiCtrl.markShow != null)
            {
                uiCtrl.markShow.FreshInfo();
            }
        }
        TimeManager.scale = 0.5f;
        MasterAudio.StopAllPlaylists();
        MasterAudio.PlaySound("LevelComplete");
        if (ModeInfo.GetSington().nowModeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer)
        {
            DOVirtual.DelayedCall(2f, ShowWinUI_forkliftCareer);
        }
        else
        if (Main.Sington().GetNowModeData().Key == GameDataEditor.GDEModeDataDataKeys.Mode_StoryLine.ToString())
        {
            DOVirtual.DelayedCall(2f, ShowWinUI_CraneMode);
        }
        else
        {
            DOVirtual.DelayedCall(2f, ShowWinUI);
        }
    }

    /// <summary>
    /// The win buttons appear only inside the CompleteLevel callback, 2 seconds after the window
    /// opens.
    /// </summary>
    void ShowWinUI_CraneMode()
    {
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        TimeManager.scale = 0;
        uiCtrl.OpenWin();
        UITween.SetTweenHide("winOver");
        float delayTime = 1.5f;
        DOVirtual.DelayedCall(delayTime, () =>
        {
            UITween.ShowTween("winOver");
            MasterAudio.PlaySound("CraneModeGetNewCollect");
        });
        UITween.HideTween("winOverButton");
        DOVirtual.DelayedCall(delayTime + 0.5f, () =>
        {
            RatemeLevelHandler.GetInstance().CompleteLevel(levelData.Key, () =>
            {
                UITween.ShowTween("winOverButton");
            });
        });
        UpgardeLevelDate();
    }

    [ContextMenu("ShowWinUI_forkliftCareer")]
    void ShowWinUI_forkliftCareer()
    {
        UpgardeLevelDate();
        OnGameEnd();
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        TimeManager.scale = 0;
        uiCtrl.OpenWin();
        UITween.SetTweenHide("winOverButton");
        UITween.SetTweenHide("winOver");
        uiCtrl.GetNowModeUI().additionResultReward.tweenList.SetTweensInitShow();
        uiCtrl.GetNowModeUI().additionResultReward.DetectShowCondition();
        Main.EarnMoney(missionData.money, false);
        uiCtrl.GetNowModeUI().additionResultReward.ShowInfo(ResultInfoDetailType.MissionCount,
            missionData.waveCount + "/" + missionData.waveCount);
        uiCtrl.GetNowModeUI().additionResultReward.ShowInfo(ResultInfoDetailType.TotalReward, missionData.money);
        uiCtrl.GetNowModeUI().additionResultReward.ShowInfo(ResultInfoDetailType.MissionName, missionData.showName);
        uiCtrl.GetNowModeUI().additionResultReward.SetIcon(ResultInfoDetailType.MissionName, missionData.icon);
        uiCtrl.GetNowModeUI().additionResultReward.Show(() =>
        {
            DOVirtual.DelayedCall(0.5f, () =>
            {
                RatemeLevelHandler.GetInstance().CompleteLevel(levelData.Key, () =>
                {
                    UITween.ShowTween("winOver");
                    UITween.ShowTween("winOverButton");
                });
            });
        });
    }

    /// <summary>
    /// Example with g1st=10, g2st=30, g3st=50 and time 40: two stars and a 1.6 s delay. If the best
    /// was 1 star, one new star is stored. With exmoney 2 and money 100 the bonus is 40*2 + 1*100 =
    /// 180.
    /// </summary>
    void ShowWinUI()
    {
        OnGameEnd();
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        UpgardeLevelDate();
        TimeManager.scale = 0;
        uiCtrl.OpenWin();
        UITween.SetTweenHide("winOverButton");
        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");
        int stars = 0;
        float delayTime = 1f;
        // The local copy hides the field, so the delayed lambdas use this level's data.
        var levelData = this.levelData;
        if (time > levelData.g1st)
        {
            delayTime += 0.3f;
            UITween.ShowTween("Star1");
            stars++;
        }
        if (time > levelData.g2st)
        {
            UITween.ShowTween("Star2");
            delayTime += 0.3f;
            stars++;
        }
        if (time > levelData.g3st)
        {
            UITween.ShowTween("Star3");
            delayTime += 0.3f;
            stars++;
        }
        int lastTimeStars = levelData.nowStars;
        int getnewstart = 0;
        if (stars > lastTimeStars)
        {
            getnewstart = stars - lastTimeStars;
            levelData.nowStars += getnewstart;
        }
        var totalBonus = (int)((int)time * levelData.exmoney) + getnewstart * levelData.money;
        Main.EarnMoney(totalBonus, false);
        // ForceLevelSelect is targeted when a completed level still has unclaimed reward items. It
        // is shown for a first-purchase tip or already-rewarded items, and hidden otherwise.
        if (levelData.isCompleted && !levelData.hadRewarded && levelData.levelRewardItems.Count > 0)
        {
            UITween.SetTweenTarget("ForceLevelSelect");
        }
        else
        if (Garage.NeedFirstPurchaseTip() || (levelData.hadRewarded && levelData.levelRewardItems.Count > 0))
        {
            UITween.SetTweenShow("ForceLevelSelect");
        }
        else
        {
            UITween.SetTweenHide("ForceLevelSelect");
        }
        uiCtrl.GetNowModeUI().additionResultReward.tweenList.SetTweensInitShow();
        uiCtrl.GetNowModeUI().additionResultReward.DetectShowCondition();
        DOVirtual.DelayedCall(delayTime, () =>
        {
            uiCtrl.GetNowModeUI().additionResultReward.ShowInfo(ResultInfoDetailType.StarReward, getnewstart,levelData.money);
            uiCtrl.GetNowModeUI().additionResultReward.ShowInfo(ResultInfoDetailType.TimeReward, (int)time, levelData.exmoney);
            uiCtrl.GetNowModeUI().additionResultReward.ShowInfo(ResultInfoDetailType.TotalReward, totalBonus);
            uiCtrl.GetNowModeUI().additionResultReward.Show(() =>
            {
                DOVirtual.DelayedCall(0.5f, () =>
                {
                    RatemeLevelHandler.GetInstance().CompleteLevel(levelData.Key, () =>
                    {
                        UITween.ShowTween("winOver");
                        UITween.ShowTween("winOverButton");
                    });
                });
            });
        });
    }

    /// <summary>
    /// Unlocks the next level only if its key exists. Career levels are unlocked through
    /// GDEForkLiftCareerData, other modes through level data.
    /// </summary>
    public void UpgardeLevelDate()
    {
        var takeLevel = Main.Sington().GetNowModeData().nowlevel + 1;
        if (Main.GetNowModeLevelKey(takeLevel).ExistKey())
        {
            if (ModeInfo.GetSington().nowModeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer)
            {
                Main.GetNowModeLevelKey(takeLevel).TryGetCustom<GameDataEditor.GDEForkLiftCareerData>().isunlock =
                    true;
            }
            else
            {
                Main.Sington().GetNowModeLevelData(takeLevel).isunlock = true;
            }
        }
    }

    /// <summary>
    /// Shows an interstitial, freezes time and opens the pause UI; HidePause restores a scale of 1.
    /// </summary>
    public void ShowPause()
    {
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        TimeManager.scale = 0;
        uiCtrl.OpenPause();
    }

    public void HidePause()
    {
        TimeManager.scale = 1;
        uiCtrl.ClosePause();
    }

    public void CompleteInGameMission(int index)
    {

    }

    public void FailInGameMission(int index)
    {

    }

    public void OnMenu()
    {
        OnGarage();
    }

    /// <summary>
    /// Ends the game and restores normal time before loading the Garage scene.
    /// </summary>
    public void OnGarage()
    {
        OnGameEnd();
        TimeManager.scale = 1f;
        Loading.LoadScene("Garage", "Loading");
    }

    /// <summary>
    /// Tells the garage to open the level select panel on arrival.
    /// </summary>
    public  void OnLevelSelect()
    {
        Garage.initWidgets = true;
        Garage.initWidgetType = WidgetName.LevelSelectPanel;
        OnGarage();
    }

    /// <summary>
    /// Reloads the current scene through the loading scene.
    /// </summary>
    [ContextMenu("OnReset")]
    public  void OnReset()
    {

        OnGameEnd();
        TimeManager.scale = 1;
        Loading.LoadScene(Application.loadedLevelName, "Loading");
    }

    public void OnModeSelect()
    {
    }

    /// <summary>
    /// Career mode stays in the scene and loads wave 1 of the next level, or goes to the garage
    /// after the last level. Other modes advance nowlevel only if a next key exists, unlock that
    /// level's data and reload the scene.
    /// </summary>
    public void OnNextLevel()
    {
        if(hasClickNextLevel)
        {
            return;
        }
        hasClickNextLevel = true;
        OnGameEnd();
        if (ModeInfo.GetSington().nowModeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer)
        {
            if (Main.GetNowModeLevelKey(modeData.nowlevel + 1).ExistKey())
            {
                uiCtrl.CloseWin();
                UserVehicles.GetSington().ClearVehicles();
                ingameMission.ClearNullItem();
                TimeManager.scale = 1;
                modeData.nowlevel++;
                LoadCareerMission(true,false);
                OnGameStart();
            }
            else
            {
                OnGarage();
            }
        }
        else
        {

            if (Main.GetNowModeLevelKey(ModeInfo.GetSington().GetNowModeData(false).nowlevel + 1).ExistKey())
            {
            
                Main.Sington().GetNowModeData().nowlevel++;
            }
            Main.Sington().GetNowModeData().nowLevelData = Main.Sington().GetNowModeLevelData(Main.Sington().GetNowModeData().modeName + "_Level" + Main.Sington().GetNowModeData().nowlevel.ToString());
            Main.Sington().GetNowModeData().nowLevelData.isunlock = true;
            TimeManager.scale = 1;
            Loading.LoadScene(Application.loadedLevelName, "Loading");
        }
    }

    /// <summary>
    /// Advances to the next level, or wraps to level 1 when none exists, then unlocks the level
    /// keyed "&lt;modeName&gt;_Level&lt;n&gt;".
    /// </summary>
    public void SetNextLevelUnlock()
    {
        OnGameEnd();
        if (Main.GetNowModeLevelKey(Main.Sington().GetNowModeData().nowlevel + 1).ExistKey())
        {
            
            Main.Sington().GetNowModeData().nowlevel++;
        }
        else{
            Main.Sington().GetNowModeData().nowlevel = 1;
        }
        Main.Sington().GetNowModeData().nowLevelData = Main.Sington().GetNowModeLevelData(Main.Sington().GetNowModeData().modeName + "_Level" + Main.Sington().GetNowModeData().nowlevel.ToString());
        Main.Sington().GetNowModeData().nowLevelData.isunlock = true;
    }

    public void StorePosition()
    {
    }

    /// <summary>
    /// Moves the player's car to the InstantiateCar point under missionRoot; it does nothing when
    /// no missionRoot exists.
    /// </summary>
    public  void OnResetPosition()
    {
        if (missionRoot != null)
        {
            InstantiateCar t_InstantiateCar = missionRoot.GetComponentInChildren<InstantiateCar>();
            UserVehicles.GetSington().nowUserCar.GetComponent<VehicleMachineCtrl>().SetPosition(t_InstantiateCar.transform, null);
        }
    }

    /// <summary>
    /// Plays three animations at 0, 0.5 and 1 s. The 0-based id selects the enum names
    /// "Color&lt;id+1&gt;" and "ColorTime&lt;id+1&gt;", and Enum.Parse throws if a name is absent.
    /// Example: id 1, isAdd false, addNumber 5 and rewardMoneyEachBox[1]=20 show "- 1", a red "-
    /// 5", then "-20".
    /// </summary>
    public void addMode6Time(bool isAdd,float addNumber,int id)
    {
        string colorInfo = string.Empty;
        string colorTimeInfo = string.Empty;
        if (isAdd == true)
        {
            colorInfo = "+ 1";
            colorTimeInfo = "+ " + addNumber.ToString();
        }
        else
        {
            colorInfo="- 1";
            colorTimeInfo = "- " + addNumber.ToString();
        }
        var type = (FinalPosition.PositionType)System.Enum.Parse(typeof(FinalPosition.PositionType),
            "Color" + (id + 1));
        var colorTimeTypeId = (FinalPosition.PositionType)System.Enum.Parse(typeof(FinalPosition.PositionType), "ColorTime"+ (id + 1));
        var anim = RewardAnimType.PlayRewardAnim(additionRewardAnimTypes, type, null, colorInfo);
        DOVirtual.DelayedCall(0.5f, () =>
        {
            var anim1 = RewardAnimType.PlayRewardAnim(additionRewardAnimTypes,colorTimeTypeId,null,colorTimeInfo);
            anim1.icons[0].color = isAdd ? Color.green : Color.red;
        });
        int addData = uiCtrl.forkliftModeInGameUI.rewardMoneyEachBox[id];
        string moneyInfo = (isAdd ? "+ " : "-") + addData;
        DOVirtual.DelayedCall(1f, () =>
        {
            var anim1 = RewardAnimType.PlayRewardAnim(additionRewardAnimTypes, FinalPosition.PositionType.Money, null, moneyInfo);
        });
    }
}
