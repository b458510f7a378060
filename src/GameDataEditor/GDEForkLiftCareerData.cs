/*
 * Holds one forklift career record and keeps it in step with GDEDataManager. LoadFromDict reads
 * defaults from the record's dictionary, and LoadFromSavedData then overlays values saved under
 * the record key, an underscore and the field key. Setters store a changed value at once, and the
 * Reset_ methods and ResetAll restore defaults and read them back.
 */
namespace GameDataEditor
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The private fields carry SerializeField for Unity serialization. Every saved value is addressed
/// by _key plus one of the static key strings.
/// </summary>
[Serializable]
public class GDEForkLiftCareerData : IGDEData,
    IGDEPropertyIcon, //图标
    IGDEPropertyIsCompleted, //是否完成
    IGDEPropertyIsunlock, //是否解锁
    IGDEPropertyMoney, //金钱
    IGDEPropertyShowName, //显示名称
    IGDEPropertyWaveCount //波数
{
    [SerializeField]
    private bool _isunlock; //是否解锁
    [SerializeField]
    private bool _isCompleted; //是否完成
    [SerializeField]
    private int _waveCount; //波数
    [SerializeField]
    private int _money; //金钱
    [SerializeField]
    private string _showName; //显示名称
    [SerializeField]
    private string _icon; //图标

    /// <summary>
    /// The key stays empty until a load call assigns the record key.
    /// </summary>
    public GDEForkLiftCareerData()
    {
    _key = String.Empty;
    }
    
    public GDEForkLiftCareerData(string key)
    {
    _key = key;
    }
    
    /// <summary>
    /// Each string is the field's name in the default dictionary and the suffix of its saved key,
    /// so money for a record key of stage1 is saved as stage1_money.
    /// </summary>
    private static readonly string isunlockKey = "isunlock"; //是否解锁
    private static readonly string isCompletedKey = "isCompleted"; //是否完成
    private static readonly string waveCountKey = "waveCount"; //波数
    private static readonly string moneyKey = "money"; //金钱
    private static readonly string showNameKey = "showName"; //显示名称
    private static readonly string iconKey = "icon"; //图标

    /// <summary>
    /// 是否解锁
    /// </summary>
    public bool isunlock
    {
        get { return _isunlock; }
        set
        {
        // A write happens only when the value changes, so setting the same value repeatedly does
        // not store again.
        if (_isunlock != value)
        {
            _isunlock = value;
            GDEDataManager.SetBool(_key + "_"  + isunlockKey, _isunlock);
        }
        }
    }
    /// <summary>
    /// 是否完成
    /// </summary>
    public bool isCompleted
    {
        get { return _isCompleted; }
        set
        {
        if (_isCompleted != value)
        {
            _isCompleted = value;
            GDEDataManager.SetBool(_key + "_"  + isCompletedKey, _isCompleted);
        }
        }
    }
    /// <summary>
    /// 波数
    /// </summary>
    public int waveCount
    {
        get { return _waveCount; }
        set
        {
        if (_waveCount != value)
        {
            _waveCount = value;
            GDEDataManager.SetInt(_key + "_"  + waveCountKey, _waveCount);
        }
        }
    }
    /// <summary>
    /// 金钱
    /// </summary>
    public int money
    {
        get { return _money; }
        set
        {
        if (_money != value)
        {
            _money = value;
            GDEDataManager.SetInt(_key + "_"  + moneyKey, _money);
        }
        }
    }

    /// <summary>
    /// 显示名称
    /// </summary>
    public string showName
    {
        get { return _showName; }
        set
        {
        if(_showName != value)
        {
            _showName = value;
            GDEDataManager.SetString(_key + "_"  + showNameKey, _showName);
        }
        }
    }

    /// <summary>
    /// 图标
    /// </summary>
    public string icon
    {
        get { return _icon; }
        set
        {
        if(_icon != value)
        {
            _icon = value;
            GDEDataManager.SetString(_key + "_"  + iconKey, _icon);
        }
        }
    }

    /// <summary>
    /// Defaults are read first and saved data is applied afterwards, so a value stored by a setter
    /// wins. With a null dictionary, only saved data loads.
    /// </summary>
    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
    {
        _key = dataKey;
        if(dict == null)
        {
        LoadFromSavedData(dataKey);
        return;
        }
        dict.TryGetBool(isunlockKey, out _isunlock);
        dict.TryGetBool(isCompletedKey, out _isCompleted);
        dict.TryGetInt(waveCountKey, out _waveCount);
        dict.TryGetInt(moneyKey, out _money);
        dict.TryGetString(showNameKey, out _showName);
        dict.TryGetString(iconKey, out _icon);
        
        // This call must stay last for the saved overlay to take effect.
        LoadFromSavedData(dataKey);
    }

    /// <summary>
    /// Each Get call falls back to the current field value. For example, a default money of 100
    /// with a saved 250 ends at 250, and with nothing saved it stays 100.
    /// </summary>
    public override void LoadFromSavedData(string dataKey)
    {
        _key = dataKey;
        _isunlock = GDEDataManager.GetBool(_key + "_" + isunlockKey, _isunlock);
        _isCompleted = GDEDataManager.GetBool(_key + "_" + isCompletedKey, _isCompleted);
        _waveCount = GDEDataManager.GetInt(_key + "_" + waveCountKey, _waveCount);
        _money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
        _showName = GDEDataManager.GetString(_key + "_" + showNameKey, _showName);
        _icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
    }
    /// <summary>
    /// 重置是否解锁为默认值
    /// </summary>
    public void Reset_isunlock()
    {
        // Resetting before Get means the dictionary read here already holds the default. The
        // default is copied into the field directly, so no save is triggered.
        GDEDataManager.ResetToDefault(_key, isunlockKey);
        Dictionary<string, object> data;
        GDEDataManager.Get(_key, out data);
        data.TryGetBool(isunlockKey, out _isunlock);
    }
    /// <summary>
    /// 重置是否完成为默认值
    /// </summary>
    public void Reset_isCompleted()
    {
        GDEDataManager.ResetToDefault(_key, isCompletedKey);
        Dictionary<string, object> data;
        GDEDataManager.Get(_key, out data);
        data.TryGetBool(isCompletedKey, out _isCompleted);
    }
    /// <summary>
    /// 重置波数为默认值
    /// </summary>
    public void Reset_waveCount()
    {
        GDEDataManager.ResetToDefault(_key, waveCountKey);
        Dictionary<string, object> data;
        GDEDataManager.Get(_key, out data);
        data.TryGetInt(waveCountKey, out _waveCount);
    }
    /// <summary>
    /// 重置金钱为默认值
    /// </summary>
    public void Reset_money()
    {
        GDEDataManager.ResetToDefault(_key, moneyKey);
        Dictionary<string, object> data;
        GDEDataManager.Get(_key, out data);
        data.TryGetInt(moneyKey, out _money);
    }

    /// <summary>
    /// 重置显示名称为默认值
    /// </summary>
    public void Reset_showName()
    {
        GDEDataManager.ResetToDefault(_key, showNameKey);
        Dictionary<string, object> data;
        GDEDataManager.Get(_key, out data);
        data.TryGetString(showNameKey, out _showName);
    }

    /// <summary>
    /// 重置图标为默认值
    /// </summary>
    public void Reset_icon()
    {
        GDEDataManager.ResetToDefault(_key, iconKey);
        Dictionary<string, object> data;
        GDEDataManager.Get(_key, out data);
        data.TryGetString(iconKey, out _icon);
    }


    /// <summary>
    /// 重置此类型的所有属性为默认值
    /// </summary>
    public void ResetAll()
    {
        // All six keys are reset in storage. The order does not matter, since each call touches
        // only its own key.
        GDEDataManager.ResetToDefault(_key, waveCountKey);
        GDEDataManager.ResetToDefault(_key, isunlockKey);
        GDEDataManager.ResetToDefault(_key, showNameKey);
        GDEDataManager.ResetToDefault(_key, iconKey);
        GDEDataManager.ResetToDefault(_key, moneyKey);
        GDEDataManager.ResetToDefault(_key, isCompletedKey);
        // Reloading with the record's fresh dictionary refreshes every field from the reset state.
        // A null dictionary makes LoadFromDict load saved data only.
        Dictionary<string, object> data;
        GDEDataManager.Get(_key, out data);
        LoadFromDict(_key, data);
    }
  }
}
