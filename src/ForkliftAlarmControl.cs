/*
 * Shows the forklift alarm objects only while the tracked ForkliftBox is on the forklift and time
 * is not frozen. The box comes from a QuanLookAt found under the same root, or from
 * CarParkGameRule when none is set.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using System.Collections.Generic;

public class ForkliftAlarmControl : MonoBehaviour
{
    public QuanLookAt quanLookAt;

    [SerializeField]
    private ForkliftBox _nearstestForkliftItem;

    public List<GameObject> alarms = new List<GameObject>();

    /// <summary>
    /// Each read looks the box up again and stores it in the serialized field, so the Inspector
    /// shows the latest result.
    /// </summary>
    public ForkliftBox nearstestForkliftItem
    {
        get
        {
            _nearstestForkliftItem = quanLookAt != null ? quanLookAt.nearstestForkliftItem : CarParkGameRule.single.GetTargetForkliftBox();
            return _nearstestForkliftItem;
        }
    }

    void Reset()
    {
        GetRequireItem();
    }

    void Start()
    {

        GetRequireItem();

        if (quanLookAt == null)
        {
            Debug.LogError("Error Empty QuanLookAt item " + Time.time, gameObject);
        }
    }

    void GetRequireItem()
    {
        if (quanLookAt == null)
        {
            quanLookAt = transform.root.GetComponentInChildren<QuanLookAt>();
        }
    }

    void Update()
    {
        UnlockTypePanel.ToggleOjectActive(alarms, InWorkingState() && !SoundSetting.TimeFreeze);
    }

    public bool InWorkingState()
    {
        if (nearstestForkliftItem != null && nearstestForkliftItem.isOnForklift)
        {
            return true;
        }
        return false;
    }
}
