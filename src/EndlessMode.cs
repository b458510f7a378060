/*
 * Card for a single mode that shows its big icon, name, price and intro, and either enters the
 * garage scene or sells the mode. UpdateData fills all of this from a mode record; an unlocked
 * click stores the mode type parsed from that record's key and loads "Garage", while a locked
 * click runs the gold purchase, which unlocks the record and posts "FreshmodeButtonState".
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class EndlessMode : ModePanelBase
{
    public Image bgImage;
    public Text modeNameText;
    public GameObject lockObj;
    public Text priceText;
    public Text introInfo;
    public GameObject tapToEnter;

    public bool isLock = true;
    public int price = 1;
    GDEModeDataData modeData;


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
        bgImage.sprite = Resources.Load<Sprite>("Icon/ModeIcon_Big/" + modeData.icon);
        modeNameText.text = modeData.modeName_Show;
        SetLock(!modeData.isunlock);
        price = modeData.money;
        priceText.text = modeData.money + "";
        introInfo.text = modeData.info;
    }

    /// <summary>
    /// Locking shows the lock overlay, hides the tap prompt and greys the background through the
    /// base helper; unlocking reverses all three.
    /// </summary>
    public void SetLock(bool setLock = true)
    {
        lockObj.SetActive(setLock);

        isLock = setLock;
        tapToEnter.SetActive(!setLock);
        base.SetGray(bgImage, setLock);
    }

    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");

        if (!isLock)
        {
            // The mode type is parsed from the record's Key, so the key text has to match a
            // GDEModeDataDataKeys member name.
            ModeInfo.GetSington().nowModeType = ExtensityMethodLibrary.ExtensityMethod.ParseEumn<GDEModeDataDataKeys>(modeData.Key);
            Loading.LoadScene("Garage", "Loading");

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
        Debug.Log("BuyLevelYes");

        // Gold must cover the full price; an equal amount is enough and leaves 0.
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
            // Shortfall shown to the player, e.g. price 100 with 40 gold gives 60.
            int tempNumber = price - Main.Sington().GetUserData().gold;
            InfoWindowsCtrl.AddInfo(gameObject, "Still need " + tempNumber + "  extra gold.\nDo you wanna buy some?", "GoShop", false);
        }
    }

    public override void GoShop()
    {
        base.GoShop();
    }

}
