/*
 * One level button on the level select screen. FreshData stores the level record and shows or
 * hides the reward item row and the reward-ready flag. It reads the level number from the record's
 * key and switches between the locked look and the unlocked look with stars. A click on an
 * unlocked icon selects the forklift level mode, stores the level in the current mode data and
 * loads the in-game scene through the loading scene.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using SRF;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class LevelIcon : MonoBehaviour {

	public Text levelText;
	public GameObject lockimage;
	public int level;
	public int starCount;
	public bool islock = false;
	public GameObject starImage;
	public Image[] starImages;
	public Image bgImage;

    public GameObject itemLayoutRoot;
    public GameObject rewardAvaliableFlag;

    public bool isCompleted = true;
	public GDELevelDataData data;

    public List<ItemsLayout> itemLayout = new List<ItemsLayout>();

    public void FreshData(GDELevelDataData levelData)
    {
        data = levelData;

        FreshLevelState();
    }

    [ContextMenu("FreshLevelState")]
    void FreshLevelState()
    {
        
        // The reward row shows while the level has reward items not yet claimed; the ready flag
        // also needs the level to be completed.
        UnlockTypePanel.ToggleOjectActive(itemLayoutRoot, data.levelRewardItems.Count > 0 && !data.hadRewarded);

        UnlockTypePanel.ToggleOjectActive(rewardAvaliableFlag, data.isCompleted && !data.hadRewarded && data.levelRewardItems.Count > 0);

        if (data.levelRewardItems.Count > 0)
        {
            ItemsLayout.SetItemLayout(itemLayout, data.levelRewardItems);
        }


        // The key's first mode-name-length-plus-six characters are dropped and the rest is parsed
        // as the level number; int.Parse throws if the rest is not digits.
        int headIndex = ModeInfo.GetSington().GetModeData(GDEModeDataDataKeys.Mode_ForkliftLevel).modeName.Length + 6;

        level = int.Parse(data.Key.Remove(0, headIndex));
        starCount = data.nowStars;
        if (!data.isunlock)
        {
            SetLock();
        }
        else
        {
            SetUnLock();
        }
    }

    // Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, "SetUnChoosed");
    }


	public void SetLock()
	{
		islock = true;
		lockimage.SetActive(true);
		starImage.transform.localScale = Vector3.zero;
		levelText.enabled = false;
	}

  
    [ContextMenu("SetUnLock")]
	public void SetUnLock()
	{
		// Inside the editor, unlocking also writes the unlocked flag back into the level data.
		if (Application.isEditor)
		{
			data.isunlock = true;
		}
		islock = false;
		lockimage.SetActive(false);
		starImage.transform.localScale = Vector3.one;
		levelText.enabled = (true);
		levelText.text = string.Empty + level;
		// Shows the first nowStars star images: with 2 stars and 3 images, images 0 and 1 show and
		// image 2 hides.
		for (int i = 0; i < starImages.Length; i++)
		{
			if (i < data.nowStars)
			{
				starImages[i].gameObject.SetActive(true);
			}
			else
			{
				starImages[i].gameObject.SetActive(false);
			}
		}
	}
  
	public void OnClick()
	{
		MasterAudio.PlaySound("Menu_Click01");
		if (islock == false)
		{
			ModeInfo.GetSington().nowModeType = GDEModeDataDataKeys.Mode_ForkliftLevel;
			Main.Sington().GetNowModeData().nowlevel = level;
			Main.Sington().GetNowModeData().nowLevelData = data;
			Loading.LoadScene(SRScenes.ingame.name, "Loading");
		}
	}
}
