/*
 * Shows or hides the unlock-all-levels offer from the level data given to SetDatas. A purchase
 * marks every level unlocked and rebuilds the level select.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

/// <summary>
/// Offer to unlock every level of the level select at once; it hides when all are unlocked.
/// </summary>
public class UnlockAllItems_Levels : MonoBehaviour
{
    public LevelSelect levelSelect;
    public UnlockTypePanel unlockPanel;
    public List<GDELevelDataData> levelDatas = new List<GDELevelDataData>();

    public void SetDatas(List<GDELevelDataData> datas)
    {
        levelDatas = datas;
        FreshState();
    }

    public void FreshState()
    {
        // TrueForAll is true on an empty list, so with no level data the offer hides.
        bool allUnlocked = levelDatas.TrueForAll(level => level.isunlock);
        if (unlockPanel != null)
        {
            // The callback is set on each refresh, so the panel reports success to this offer.
            unlockPanel.SetUnlockSuccessCallback(UnlockSuccess);
            unlockPanel.SetAvailable(!allUnlocked);
        }
        UnlockTypePanel.ToggleOjectActive(gameObject, !allUnlocked);
    }

    void UnlockSuccess()
    {
        for (int i = 0; i < levelDatas.Count; i++)
        {
            levelDatas[i].isunlock = true;
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "PurchaseRewardEvent");
        levelSelect.InitLevels();
    }
}
