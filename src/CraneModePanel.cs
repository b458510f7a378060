/*
 * Panel for the crane level map and for the price and lock state of its mode. Start keeps level
 * keys containing "ConstructionCrane", creates one icon per key and fills each CraneModeIcon with
 * its record and preview sprite. UpdateData sets name, lock and price from a mode record;
 * BuyModeYes then spends gold from user data, marks that record unlocked and posts
 * "FreshmodeButtonState". The left and right buttons move the page of selectType1 and turn black
 * when an end is reached.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CraneModePanel : ModePanelBase
{
    public LevelListMaker maker;
    public SelectType1 selectType1;
    public RectTransform mapPanel;
    public Button closeButton;
    public Image bgImage;
    public Text modeNameText;
    public Text priceText;
    public Text introInfo;
    public Button leftButton;
    public Button rightButton;
    public bool isLock = true;
    public int price = 1;
    GDEModeDataData modeData;


    /// <summary>
    /// This empty override does not call base.Awake, so the base class setup in Awake does not run
    /// for this panel.
    /// </summary>
    protected override void Awake()
    {
    }

    private void OnDestroy()
    {
        DestroyWidget();
    }

    public void UpdateData(GDEModeDataData modeData)
    {
        this.modeData = modeData;
        modeNameText.text = modeData.modeName_Show;
        // A mode with isunlock false is shown as locked.
        SetLock(!modeData.isunlock);
        price = modeData.money;
        priceText.text = modeData.money + "";
    }

    void Start()
    {
        introInfo.text = Main.Sington().GetModeData(GDEModeDataDataKeys.Mode_ForkliftChallenge).info;

        List<string> levelKeys = new List<string>();
        List<string> keys = GDEDataExtensions.GetKeysList<GDELevelDataData>();
        foreach (var item in keys)
        {
            GDELevelDataData data;
            GDEDataExtensions.TryGetCustom<GDELevelDataData>(item, out data);
            // Substring filter: "ConstructionCrane" may appear anywhere in the key.
            if (item.Contains("ConstructionCrane"))
            {
                levelKeys.Add(item);
            }
        }

        List<GameObject> levelList = maker.MakeList(levelKeys.Count);
        for (int i = 0; i < levelList.Count; i++)
        {
            GDELevelDataData nowData;
            GDEDataExtensions.TryGetCustom<GDELevelDataData>(levelKeys[i], out nowData);

            var icon = levelList[i].GetComponent<CraneModeIcon>();
            icon.level = nowData.levelNumber;
            icon.starCount = nowData.nowStars;
            // Completion is passed too, so completed levels show their preview untinted.
            icon.SetLock(!nowData.isunlock, nowData.isCompleted);
            icon.levelData = nowData;

            icon.preViewImage.sprite = Resources.Load<Sprite>("Icon/CraneModeLevelIcon/" + nowData.viewPath);
        }
        FreshMapPosition();
    }

    /// <summary>
    /// Only stores the flag; nothing on screen changes here.
    /// </summary>
    public void SetLock(bool setLock = true)
    {
        isLock = setLock;
    }

    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
        // A click on an unlocked panel does nothing here; only a locked click goes on to buying.
        if (!isLock)
        {
        }
        else
        {
            BuyMode();
        }
    }

    public void BuyMode()
    {
        BuyModeYes();

    }

    private void BuyModeYes()
    {
        // Example: gold 50 and price 30 leaves 20 and unlocks; gold 10 and price 30 shows "Still
        // need 20" with "GoShop" as the prompt's action name.
        if (Main.Sington().GetUserData().gold >= price)
        {
            Main.Sington().GetUserData().gold -= price;
            (modeData ?? Main.Sington().GetNowModeData()).isunlock = true;
            isLock = false;
            SetLock(false);

            MasterAudio.PlaySound("Buy");

            NotificationCenter.DefaultCenter.PostNotification(this, "FreshmodeButtonState");
        }
        else
        {
            int tempNumber = price - Main.Sington().GetUserData().gold;
            InfoWindowsCtrl.AddInfo(gameObject, "Still need " + tempNumber + "  extra gold.\nDo you wanna buy some?", "GoShop", false);
        }
    }

    public void FreshMapPosition()
    {
    }

    public void FreshMapPositionOver()
    {
        // nowlevel is 1-based, so level 1 is list index 0; a nowlevel of 0 would index -1.
        maker.list[Main.Sington().GetNowModeData().nowlevel - 1].GetComponent<CraneModeIcon>().SetChoosed();

    }

    public void GoShop()
    {
        base.GoShop();
    }


    public void OnLeft()
    {
        rightButton.image.color = Color.white;

        // OnLeft moves the page forward and OnRight moves it back, each first resetting the other
        // button to white; at the last page (maxPage - 1) the left button turns black instead, and
        // at page 0 OnRight turns the right button black.
        if (selectType1.nowPage < selectType1.maxPage - 1)
        {
            selectType1.nowPage++;
        }
        else//已经是最后一页
        {
            leftButton.image.color = Color.black;
        }
    }

    public void OnRight()
    {
        leftButton.image.color = Color.white;
        if (selectType1.nowPage > 0)
        {
            selectType1.nowPage--;
        }
        else
        {
            rightButton.image.color = Color.black;
        }
    }

}
