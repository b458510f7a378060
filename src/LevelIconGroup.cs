/*
 * One page of the level select, tied to one car. SetData stores the car and its slice of levels
 * and refreshes the car icon and unlock panel. It then makes sure enough LevelIcon clones exist
 * and places and fills one per level. LevelSelect calls ToggleSelect to switch the selected or
 * unselected visuals and move the marker to the furthest unlocked level. A car unlock through the
 * panel marks the car unlocked, posts refresh notifications and asks LevelSelect to select this
 * group.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class LevelIconGroup : MonoBehaviour
{
    public LevelSelect levelSelect;

    public LevelIcon itemPrefab;
    public Transform itemParent;
    public Transform positionParent;
    
    public GDECarData carData;
    public List<LevelIcon> items = new List<LevelIcon>();
    public List<GDELevelDataData> levelDatas = new List<GDELevelDataData>();

    public List<Transform> itemPositions = new List<Transform>();

    public ImageSpriteSizeSetter carIcon;

    public UnlockTypePanel unlockVehiclePanel;

    public List<GameObject> selectStateItems = new List<GameObject>();
    public List<GameObject> unSelectStateItems = new List<GameObject>();

    public GameObject nextTargetLevelFlag;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Callback handed to the unlock panel in FreshVehicleInfo, run once the car has been unlocked.
    /// </summary>
    void UnlockVehicleSuccess()
    {
        carData.isunlock = true;

        // Freash Unlock Button Panel
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");

        // Freash Car Purchase Panel
        NotificationCenter.DefaultCenter.PostNotification(this, "PurchaseRewardEvent");

        FreshVehicleInfo();
        SelectNowVehicle();
    }


    [ContextMenu("SelectNowVehicle")]
    public void SelectNowVehicle()
    {
        levelSelect.FreshSelectGroup(this);
    }

    public void ToggleSelect(bool flag)
    {
        UnlockTypePanel.ToggleOjectActive(selectStateItems, flag);
        UnlockTypePanel.ToggleOjectActive(unSelectStateItems, !flag);

        // The marker is searched for only when this group is selected and a marker exists; -1
        // hides it.
        int nextTargetItemIndex = nextTargetLevelFlag != null && flag ? FindNextTargetLevelIndex() : -1;

        if (nextTargetItemIndex != -1)
        {
            nextTargetLevelFlag.transform.position = items[nextTargetItemIndex].transform.position;
        }

        UnlockTypePanel.ToggleOjectActive(nextTargetLevelFlag, nextTargetItemIndex != -1);
    }

    public void SetData(GDECarData _carData, List<GDELevelDataData> _levelDatas)
    {
        carData = _carData;
        levelDatas = _levelDatas;
        FreshVehicleInfo();
        FreshLevel();
    }

    [ContextMenu("FreshVehicleInfo")]
    public void FreshVehicleInfo()
    {
        carIcon.SetSprite(UnlockTypePanel.GetIcon(carData.levelPreviewIcon));
        unlockVehiclePanel.SetUnlockData(carData, UnlockVehicleSuccess);
    }

    [ContextMenu("FreshLevel")]
    public void FreshLevel()
    {
        // Icons are created only where missing; existing ones are reused and surplus ones are not
        // removed.
        CheckItems(ref items, itemParent, itemPrefab, levelDatas.Count);

        for (int i = 0; i < items.Count; i++)
        {
            // itemPositions and levelDatas each need an entry for every icon in items.
            items[i].transform.position = itemPositions[i].transform.position;
            items[i].FreshData(levelDatas[i]);
        }
    }

    public void CheckItems(ref List<LevelIcon> items, Transform parent, LevelIcon prefab, int count)
    {
        // The prefab is switched on while cloning so the clones come out active, then hidden again
        // as a template.
        prefab.gameObject.SetActive(true);
        for (int i = 0; i < count; i++)
        {
            LevelIcon newItem = null;
            // A slot is filled when the list is too short or its entry was destroyed; with count 5
            // and 3 existing items, slots 3 and 4 get new icons.
            if (items.Count <= i || items[i] == null)
            {
                newItem = CreateLevelItem(parent, prefab);
                if (items.Count <= i) items.Add(newItem);
                else items[i] = newItem;
            }
        }
        prefab.gameObject.SetActive(false);
    }

    static LevelIcon CreateLevelItem(Transform parent, LevelIcon prefab)
    {
        LevelIcon newItem = Instantiate<LevelIcon>(prefab);
        newItem.transform.SetParent(parent);
        // Copies the prefab's scale, since SetParent keeps world scale by default.
        newItem.transform.localScale = prefab.transform.localScale;
        return newItem;
    }

    /// <summary>
    /// Scans from the last icon backward and returns the highest unlocked index: with levels 0 to 2
    /// unlocked out of 5 it returns 2, and -1 when none is unlocked.
    /// </summary>
    public int FindNextTargetLevelIndex()
    {
        int nextTargetLevelIndex = -1;
        for (int i = items.Count - 1; i >= 0; i--)
        {
            if (items[i].data.isunlock)
            {
                nextTargetLevelIndex = i;
                break;
            }
        }
        return nextTargetLevelIndex;
    }
}
