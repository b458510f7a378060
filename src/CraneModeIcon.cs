/*
 * Level button for crane-mode lists: a panel sets its level, record and lock state, and a click on
 * an unlocked icon stores that level as the current one and loads the in-game scene. Selection
 * only swaps the background sprite, and SetUnChoosed is also registered as a notification name, so
 * a post of it resets icons to the normal background.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;


public class CraneModeIcon : MonoBehaviour
{
    public Text levelText;
    public GameObject lockimage;
    public int level;
    public int starCount;
    public bool islock = false;
    public Image starImage;
    public Sprite choosedbgSprite;
    public Sprite nomalbgSprite;
    public Image bgImage;
    bool choosed = false;
    public GDELevelDataData levelData;
    public Button clickButton;
    public Image preViewImage;

    void Start()
    {
        clickButton.onClick.AddListener(OnClick);
        SetUnChoosed();

        NotificationCenter.DefaultCenter.AddObserver(this, "SetUnChoosed");
    }

    public void SetLock(bool setLock = true, bool hasCompleted = false)
    {
        if (setLock)
        {
            islock = true;
            lockimage.SetActive(true);
            // Scaling the stars to zero hides them while their object stays active.
            starImage.transform.localScale = Vector3.zero;
            levelText.enabled = false;
        }
        else
        {
            islock = false;
            lockimage.SetActive(false);
            starImage.transform.localScale = Vector3.one;
            levelText.enabled = true;
            levelText.text = "" + level;
        }

        // The tint follows completion, not lock: any uncompleted level, locked or not, gets the
        // tinted preview, and only hasCompleted true restores white; e.g. SetLock(false) with the
        // default gives an unlocked but tinted icon.
        SetGray(!hasCompleted);
    }



    public void SetGray(bool isGray = true)
    {
        if (isGray)
        {
            // The tint colour has no red channel, so the preview is multiplied toward cyan.
            preViewImage.color = new Color(0, 1, 1, 1);

        }
        else
        {
            preViewImage.color = Color.white;
        }
    }

    public void SetChoosed()
    {
        bgImage.sprite = choosedbgSprite;
        choosed = true;
    }

    public void SetUnChoosed()
    {
        bgImage.sprite = nomalbgSprite;
        choosed = false;
    }

    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
        if (!islock)
        {
            // Every unlocked click stores the forklift challenge mode type, then puts the level
            // number and record on the current mode data before the scene load.
            ModeInfo.GetSington().nowModeType = GDEModeDataDataKeys.Mode_ForkliftChallenge;
            Main.Sington().GetNowModeData().nowlevel = level;
            Main.Sington().GetNowModeData().nowLevelData = levelData;
            Loading.LoadScene(SRScenes.ingame.name, "Loading");
        }


    }
}
