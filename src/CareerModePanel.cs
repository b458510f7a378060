/*
 * Builds the career-mode level list: it gathers every level key containing "CareerMode", asks the
 * list maker for that many icons, and fills each icon from the matching level record in the same
 * order. The levelList field links Start to UnlockAll, so UnlockAll needs Start to have built the
 * list first. One second after setup, a position refresh is scheduled by method name.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CareerModePanel : ModePanelBase
{
    public LevelListMaker maker;
    public RectTransform mapPanel;
    public Text introInfo;
    public SelectType1 selectType1;

    /// <summary>
    /// Icon objects in the order of the filtered keys; index i here matches levelKeys[i] in both
    /// Start and UnlockAll.
    /// </summary>
    List<GameObject> levelList;

    void Start()
    {
        introInfo.text = Main.Sington().GetModeData(GDEModeDataDataKeys.Mode_StoryLine).info;

        List<string> levelKeys = new List<string>();
        List<string> keys = GDEDataExtensions.GetKeysList<GDELevelDataData>();
        foreach (var item in keys)
        {
            GDELevelDataData data;
            GDEDataExtensions.TryGetCustom<GDELevelDataData>(item, out data);
            // This is a substring match, so a key with "CareerMode" anywhere in it is kept, not
            // only at the start.
            if (item.Contains("CareerMode"))
            {
                levelKeys.Add(item);
            }
        }
        levelList = maker.MakeList(levelKeys.Count);//生成列表 并渲染

        // The loop runs over the icons returned, not over the keys, so pairing relies on the maker
        // giving back one icon per requested count.
        for (int i = 0; i < levelList.Count; i++)
        {
            GDELevelDataData nowData;
            GDEDataExtensions.TryGetCustom<GDELevelDataData>(levelKeys[i], out nowData);

            var icon = levelList[i].GetComponent<CareerModeIcon>();
            icon.level = nowData.levelNumber;
            icon.starCount = nowData.nowStars;
            // Locked is the inverse of the record's isunlock, e.g. isunlock false gives
            // SetLock(true) and islock true.
            icon.SetLock(!nowData.isunlock);
            icon.levelData = nowData;
            icon.islock = !nowData.isunlock;
            icon.price = nowData.unlockMoney;
            icon.priceText.text = nowData.unlockMoney.ToString();

            icon.levelBG.sprite = Resources.Load<Sprite>("Icon/CareerModeLevelIcon/" + nowData.viewPath);
        }


        // Invoke finds the method by its name string, so renaming FreshCareerModeLevelPosition
        // would stop this call without a compile error.
        Invoke("FreshCareerModeLevelPosition", 1);
    }

    public void UnlockAll()//debug
    {
        Debug.Log("UnlockAll");
        List<string> levelKeys = new List<string>();
        List<string> keys = GDEDataExtensions.GetKeysList<GDELevelDataData>();
        foreach (var item in keys)
        {
            GDELevelDataData data;
            GDEDataExtensions.TryGetCustom<GDELevelDataData>(item, out data);
            if (item.Contains("CareerMode"))
            {
                levelKeys.Add(item);
            }
        }

        // The same filtered key list is rebuilt as in Start, so index i again names the record
        // behind levelList[i]; both the record's isunlock flag and the icon's lock state are
        // cleared.
        for (int i = 0; i < levelList.Count; i++)
        {
            GDELevelDataData nowData;
            GDEDataExtensions.TryGetCustom<GDELevelDataData>(levelKeys[i], out nowData);
            nowData.isunlock = true;
            levelList[i].GetComponent<CareerModeIcon>().islock = false;
            levelList[i].GetComponent<CareerModeIcon>().SetLock(false);
        }
    }

    [ContextMenu("FreshCareerModeLevelPosition")]
    public void FreshCareerModeLevelPosition()
    {
    }


}
