/*
 * Panel listing the forklift levels with a star progress bar toward unlocking free mode. Start
 * fills the bar, reads the current mode record for the intro, keeps keys that start with the
 * forklift mode name plus "_", and sets each LevelIcon's lock, number and visible stars from its
 * record. Half a second later FreshMapPosition turns the pager to the page that holds the current
 * level.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CraneMode_Pro : ModePanelBase
{
    public LevelListMaker maker;
    public SelectType1 selectType1;
    public RectTransform mapPanel;
    public Image bgImage;
    public Text modeNameText;
    public Text introInfo;
    GDEModeDataData modeData;

    public Image StarNumberFillImage;
    public GameObject starTipPanel;
    public FreeModeLockInfo freeModeLockInfo;

    /// <summary>
    /// No base.Awake call, so the base class Awake setup is skipped.
    /// </summary>
    protected override void Awake()
    {
    }

    void Start()
    {
        SetStarInfoTipShow();
        modeData = Main.Sington().GetNowModeData();
        introInfo.text = modeData.info;

        List<string> levelKeys = new List<string>();
        List<string> keys = GDEDataExtensions.GetKeysList<GDELevelDataData>();
        // Only the forklift levels: keys that start with the forklift mode's name and "_".
        string forkliftHead = ModeInfo.GetSington().GetModeData(GDEModeDataDataKeys.Mode_ForkliftLevel).modeName + "_";
        foreach (var item in keys)
        {
            GDELevelDataData data;
            GDEDataExtensions.TryGetCustom<GDELevelDataData>(item, out data);
            if (item.StartsWith(forkliftHead))
            {
                levelKeys.Add(item);
            }
        }
        List<GameObject> levelList = maker.MakeList(levelKeys.Count);
        for (int i = 0; i < levelList.Count; i++)
        {
            GDELevelDataData nowData;
            GDEDataExtensions.TryGetCustom<GDELevelDataData>(levelKeys[i], out nowData);

            var icon = levelList[i].GetComponent<LevelIcon>();
            if (!nowData.isunlock)
            {
                icon.SetLock();
            }
            else
            {
                icon.SetUnLock();
            }

            icon.level = nowData.levelNumber;
            icon.levelText.text = nowData.levelNumber.ToString();
            icon.starCount = nowData.nowStars;
            icon.data = nowData;
            // Star images with index below nowStars are shown; e.g. 2 stars with 3 images shows
            // the first two and hides the third, and star counts above the image count are capped
            // by the loop length.
            for (int j = 0; j < icon.starImages.Length; j++)
            {
                if (j < nowData.nowStars)
                {
                    icon.starImages[j].gameObject.SetActive(true);
                }
                else
                {
                    icon.starImages[j].gameObject.SetActive(false);
                }
            }
        }

        Invoke("FreshMapPosition", 0.5f);
    }


    private void OnDestroy()
    {
        DestroyWidget();
    }

    public void FreshMapPosition()//当场景中选中了某个关卡后 再回到此界面时自定义位置
    {
        int nowLevel = Main.Sington().GetNowModeData().nowlevel;
        // A page holds tileX * tileY icons and nowlevel is 1-based; integer division gives the
        // page, and an exact multiple is moved back one because it is the last icon of the
        // previous page. With 6 per page: level 6 gives 6 / 6 = 1, remainder 0, so page 0; level 7
        // gives page 1.
        int iconNumberInArea = maker.tileX * maker.tileY;
        int areaNumber = Mathf.FloorToInt(nowLevel / iconNumberInArea);
        if (nowLevel % iconNumberInArea == 0)
        {
            areaNumber -= 1;
        }
        if (selectType1.nowPage != areaNumber)
        {
            selectType1.nowPage = areaNumber;
        }


    }

    public void FreshMapPositionOver()
    {
        maker.list[Main.Sington().GetNowModeData().nowlevel - 1].GetComponent<CraneModeIcon>().SetChoosed();
    }

    public void GoShop()
    {
        base.GoShop();
    }


    public void SetStarInfoTipShow()
    {
        // Fill is career stars over the required count, e.g. 15 of 30 gives 0.5; the float casts
        // avoid integer division giving 0.
        StarNumberFillImage.fillAmount = ((float)freeModeLockInfo.GetCareerModeStarNumber() / (float)Main.Sington().GetUserData().FreeModeUnockStarNumber);
        // The tip panel is hidden once FreeModelock returns false; nothing here shows it again.
        if (!freeModeLockInfo.FreeModelock())
        {
            starTipPanel.SetActive(false);
        }
    }



}
