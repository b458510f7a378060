/*
 * Holds one car record and keeps it in step with GDEDataManager. LoadFromDict fills the fields
 * from the record's default dictionary, looking up nested item records by name through
 * GDEDataManager.DataDictionary. LoadFromSavedData then overlays any value saved under a key made
 * of the record key, an underscore and the field key. Each property setter writes a changed value
 * straight back through GDEDataManager. The three item lists are public fields and are only
 * written when the matching Set_ method is called. The Reset_ methods restore one field to its
 * default and re-read it, and ResetAll does this for every field, passing the reset on into nested
 * item records.
 */
namespace GameDataEditor
{
  using System;
  using System.Collections.Generic;
  using UnityEngine;

  /// <summary>
  /// The class is Serializable and its private fields carry SerializeField so Unity can serialize
  /// them. Every stored value is addressed by _key plus one of the static key strings below.
  /// </summary>
  [Serializable]
  public class GDECarData : IGDEData,
      IGDEPropertyHandl, //转弯
      IGDEPropertyHandlAdd, //转弯增益
      IGDEPropertyIcon, //图标
      IGDEPropertyIsunlock, //是否解锁
      IGDEPropertyLevelPreviewIcon, //等级预览
      IGDEPropertyMaxLevel, //最大等级
      IGDEPropertyNowLanLevel, //当前语言等级
      IGDEPropertyNowLevel, //当前等级
      IGDEPropertyNowpaint, //当前油漆
      IGDEPropertyNowwheel, //当前轮子
      IGDEPropertySpeed, //速度
      IGDEPropertySpeedAdd, //速度增益
      IGDEPropertyTemppaint, //未保存的油漆
      IGDEPropertyTempwheel, //未保存的轮子
      IGDEPropertyToshow, //展示图
      IGDEPropertyUnLockItem, //解锁需要的道具
      IGDEPropertyUpgradeItem //升级需要的道具
  {
    /// <summary>
    /// These backing fields hold the loaded values. Assigning a field directly does not store
    /// anything; only the property setters and the Set_ methods write through GDEDataManager.
    /// </summary>
    [SerializeField]
    private bool _isunlock; //是否解锁
    [SerializeField]
    private int _maxLevel; //最大等级
    [SerializeField]
    private int _nowLanLevel; //当前语言等级
    [SerializeField]
    private int _nowLevel; //当前等级
    [SerializeField]
    private float _speed; //速度
    [SerializeField]
    private float _handl; //转弯
    [SerializeField]
    private float _speedAdd; //速度增益
    [SerializeField]
    private float _handlAdd; //转弯增益
    /// <summary>
    /// These lists are plain fields with no setter, so adding, removing or replacing entries
    /// changes only memory. Call Set_paint_list, Set_wheel_list or Set_borad_list afterwards to
    /// store them.
    /// </summary>
    public List<GDEItemData> paint_list; //油漆(已购买/对应)(如果含有该皮肤)
    public List<GDEItemData> wheel_list; //轮子(已购买/对应)(如果含有该皮肤)
    public List<GDEItemData> borad_list; //牌子(已购买/对应)(如果含有该皮肤)
    [SerializeField]
    private string _icon; //图标
    [SerializeField]
    private string _levelPreviewIcon; //等级预览
    [SerializeField]
    private string _toshow; //展示图
    [SerializeField]
    private GDEUnLockItemData _unLockItem; //解锁需要的道具
    [SerializeField]
    private GDEUnLockItemData _upgradeItem; //升级需要的道具
    [SerializeField]
    private GDEItemData _temppaint; //未保存的油漆
    [SerializeField]
    private GDEItemData _tempwheel; //未保存的轮子
    [SerializeField]
    private GDEItemData _nowpaint; //当前油漆
    [SerializeField]
    private GDEItemData _nowwheel; //当前轮子

    /// <summary>
    /// The key stays empty until LoadFromDict or LoadFromSavedData assigns the record key, so any
    /// stored key built before that has no record prefix.
    /// </summary>
    public GDECarData()
    {
      _key = String.Empty;
    }
    
    /// <summary>
    /// Setting the key here lets the setters store values under this record before any load call.
    /// </summary>
    public GDECarData(string key)
    {
      _key = key;
    }
    
    /// <summary>
    /// Each string is both the field's name in the default dictionary and the suffix of its saved
    /// key. For a record key of car1, maxLevel is saved as car1_maxLevel. Other record types use
    /// the same suffixes, and only the record key prefix keeps their saved values apart.
    /// </summary>
    private static readonly string isunlockKey = "isunlock"; //是否解锁
    private static readonly string maxLevelKey = "maxLevel"; //最大等级
    private static readonly string nowLanLevelKey = "nowLanLevel"; //当前语言等级
    private static readonly string nowLevelKey = "nowLevel"; //当前等级
    private static readonly string speedKey = "speed"; //速度
    private static readonly string handlKey = "handl"; //转弯
    private static readonly string speedAddKey = "speedAdd"; //速度增益
    private static readonly string handlAddKey = "handlAdd"; //转弯增益
    private static readonly string iconKey = "icon"; //图标
    private static readonly string levelPreviewIconKey = "levelPreviewIcon"; //等级预览
    private static readonly string toshowKey = "toshow"; //展示图
    private static readonly string unLockItemKey = "unLockItem"; //解锁需要的道具
    private static readonly string upgradeItemKey = "upgradeItem"; //升级需要的道具
    private static readonly string temppaintKey = "temppaint"; //未保存的油漆
    private static readonly string tempwheelKey = "tempwheel"; //未保存的轮子
    private static readonly string nowpaintKey = "nowpaint"; //当前油漆
    private static readonly string nowwheelKey = "nowwheel"; //当前轮子
    private static readonly string paint_listKey = "paint_list"; //油漆(已购买/对应)(如果含有该皮肤)
    private static readonly string wheel_listKey = "wheel_list"; //轮子(已购买/对应)(如果含有该皮肤)
    private static readonly string borad_listKey = "borad_list"; //牌子(已购买/对应)(如果含有该皮肤)

    /// <summary>
    /// 是否解锁
    /// </summary>
    public bool isunlock
    {
      get { return _isunlock; }
      set
      {
        // Only a changed value is stored, so assigning the current value again does no write.
        if (_isunlock != value)
        {
          _isunlock = value;
          GDEDataManager.SetBool(_key + "_"  + isunlockKey, _isunlock);
        }
      }
    }
    /// <summary>
    /// 最大等级
    /// </summary>
    public int maxLevel
    {
      get { return _maxLevel; }
      set
      {
        if (_maxLevel != value)
        {
          _maxLevel = value;
          GDEDataManager.SetInt(_key + "_"  + maxLevelKey, _maxLevel);
        }
      }
    }
    /// <summary>
    /// 当前语言等级
    /// </summary>
    public int nowLanLevel
    {
      get { return _nowLanLevel; }
      set
      {
        if (_nowLanLevel != value)
        {
          _nowLanLevel = value;
          GDEDataManager.SetInt(_key + "_"  + nowLanLevelKey, _nowLanLevel);
        }
      }
    }
    /// <summary>
    /// 当前等级
    /// </summary>
    public int nowLevel
    {
      get { return _nowLevel; }
      set
      {
        if (_nowLevel != value)
        {
          _nowLevel = value;
          GDEDataManager.SetInt(_key + "_"  + nowLevelKey, _nowLevel);
        }
      }
    }

    /// <summary>
    /// 速度
    /// </summary>
    public float speed
    {
      get { return _speed; }
      set
      {
        // Floats are compared exactly, so any tiny difference, such as 1.0 against 1.0000001,
        // counts as a change and causes a save.
        if(_speed != value)
        {
          _speed = value;
          GDEDataManager.SetFloat(_key + "_" + speedKey, _speed);
        }
      }
    }

    /// <summary>
    /// 转弯
    /// </summary>
    public float handl
    {
      get { return _handl; }
      set
      {
        if(_handl != value)
        {
          _handl = value;
          GDEDataManager.SetFloat(_key + "_" + handlKey, _handl);
        }
      }
    }

    /// <summary>
    /// 速度增益
    /// </summary>
    public float speedAdd
    {
      get { return _speedAdd; }
      set
      {
        if(_speedAdd != value)
        {
          _speedAdd = value;
          GDEDataManager.SetFloat(_key + "_" + speedAddKey, _speedAdd);
        }
      }
    }

    /// <summary>
    /// 转弯增益
    /// </summary>
    public float handlAdd
    {
      get { return _handlAdd; }
      set
      {
        if(_handlAdd != value)
        {
          _handlAdd = value;
          GDEDataManager.SetFloat(_key + "_" + handlAddKey, _handlAdd);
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
        // String inequality compares content, so assigning an equal string built elsewhere does
        // not store again.
        if(_icon != value)
        {
          _icon = value;
          GDEDataManager.SetString(_key + "_"  + iconKey, _icon);
        }
      }
    }

    /// <summary>
    /// 等级预览
    /// </summary>
    public string levelPreviewIcon
    {
      get { return _levelPreviewIcon; }
      set
      {
        if(_levelPreviewIcon != value)
        {
          _levelPreviewIcon = value;
          GDEDataManager.SetString(_key + "_"  + levelPreviewIconKey, _levelPreviewIcon);
        }
      }
    }

    /// <summary>
    /// 展示图
    /// </summary>
    public string toshow
    {
      get { return _toshow; }
      set
      {
        if(_toshow != value)
        {
          _toshow = value;
          GDEDataManager.SetString(_key + "_"  + toshowKey, _toshow);
        }
      }
    }

    /// <summary>
    /// 解锁需要的道具
    /// </summary>
    public GDEUnLockItemData unLockItem
    {
      get { return _unLockItem; }
      set
      {
        // The comparison here decides whether a new object is stored through SetCustom. Changes
        // made inside the nested object never pass through this setter.
        if(_unLockItem != value)
        {
          _unLockItem = value;
          GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
        }
      }
    }

    /// <summary>
    /// 升级需要的道具
    /// </summary>
    public GDEUnLockItemData upgradeItem
    {
      get { return _upgradeItem; }
      set
      {
        if(_upgradeItem != value)
        {
          _upgradeItem = value;
          GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + upgradeItemKey, _upgradeItem);
        }
      }
    }

    /// <summary>
    /// 未保存的油漆
    /// </summary>
    public GDEItemData temppaint
    {
      get { return _temppaint; }
      set
      {
        if(_temppaint != value)
        {
          _temppaint = value;
          GDEDataManager.SetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
        }
      }
    }

    /// <summary>
    /// 未保存的轮子
    /// </summary>
    public GDEItemData tempwheel
    {
      get { return _tempwheel; }
      set
      {
        if(_tempwheel != value)
        {
          _tempwheel = value;
          GDEDataManager.SetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
        }
      }
    }

    /// <summary>
    /// 当前油漆
    /// </summary>
    public GDEItemData nowpaint
    {
      get { return _nowpaint; }
      set
      {
        if(_nowpaint != value)
        {
          _nowpaint = value;
          GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
        }
      }
    }

    /// <summary>
    /// 当前轮子
    /// </summary>
    public GDEItemData nowwheel
    {
      get { return _nowwheel; }
      set
      {
        if(_nowwheel != value)
        {
          _nowwheel = value;
          GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
        }
      }
    }


    /// <summary>
    /// The list fields have no setter, so these three methods are the only way this class stores
    /// list edits. Each one writes the whole list under its prefixed key.
    /// </summary>
    public void Set_paint_list()
    {
      GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
    }

    public void Set_wheel_list()
    {
      GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
    }

    public void Set_borad_list()
    {
      GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + borad_listKey, borad_list);
    }

    /// <summary>
    /// Default values are read first and saved values second, so a value saved earlier by a setter
    /// wins over the dictionary default.
    /// </summary>
    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
    {
      _key = dataKey;
      // With no default dictionary only saved values can load, and any field with nothing saved
      // keeps whatever it held before.
      if(dict == null)
      {
        LoadFromSavedData(dataKey);
        return;
      }
      // Scalar fields are read straight from the dictionary under their unprefixed key names.
      dict.TryGetBool(isunlockKey, out _isunlock);
      dict.TryGetInt(maxLevelKey, out _maxLevel);
      dict.TryGetInt(nowLanLevelKey, out _nowLanLevel);
      dict.TryGetInt(nowLevelKey, out _nowLevel);
      dict.TryGetFloat(speedKey, out _speed);
      dict.TryGetFloat(handlKey, out _handl);
      dict.TryGetFloat(speedAddKey, out _speedAdd);
      dict.TryGetFloat(handlAddKey, out _handlAdd);
      dict.TryGetString(iconKey, out _icon);
      dict.TryGetString(levelPreviewIconKey, out _levelPreviewIcon);
      dict.TryGetString(toshowKey, out _toshow);
      //以下是自定义类型初始化代码
      string tempString = String.Empty;
      // The dictionary holds only a name for each nested record. That name is looked up in
      // GDEDataManager.DataDictionary to get the object, and tempString is reused for all six
      // lookups.
      dict.TryGetString(unLockItemKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _unLockItem);
      dict.TryGetString(upgradeItemKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _upgradeItem);
      dict.TryGetString(temppaintKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _temppaint);
      dict.TryGetString(tempwheelKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _tempwheel);
      dict.TryGetString(nowpaintKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _nowpaint);
      dict.TryGetString(nowwheelKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _nowwheel);
      // Lists are read directly from the dictionary as custom lists, not looked up by name like
      // the single nested records above.
      dict.TryGetCustomList(paint_listKey, out paint_list);
      dict.TryGetCustomList(wheel_listKey, out wheel_list);
      dict.TryGetCustomList(borad_listKey, out borad_list);
      
      // This call must stay last so that saved values overwrite the defaults just read.
      LoadFromSavedData(dataKey);
    }

    /// <summary>
    /// Each read passes the current field value as the fallback, so a field with nothing saved
    /// keeps its default from LoadFromDict. For example, a default nowLevel of 1 with a saved 3
    /// ends at 3, and with nothing saved it stays 1.
    /// </summary>
    public override void LoadFromSavedData(string dataKey)
    {
      _key = dataKey;
      _isunlock = GDEDataManager.GetBool(_key + "_" + isunlockKey, _isunlock);
      _maxLevel = GDEDataManager.GetInt(_key + "_" + maxLevelKey, _maxLevel);
      _nowLanLevel = GDEDataManager.GetInt(_key + "_" + nowLanLevelKey, _nowLanLevel);
      _nowLevel = GDEDataManager.GetInt(_key + "_" + nowLevelKey, _nowLevel);
      _speed = GDEDataManager.GetFloat(_key + "_" + speedKey, _speed);
      _handl = GDEDataManager.GetFloat(_key + "_" + handlKey, _handl);
      _speedAdd = GDEDataManager.GetFloat(_key + "_" + speedAddKey, _speedAdd);
      _handlAdd = GDEDataManager.GetFloat(_key + "_" + handlAddKey, _handlAdd);
      _icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
      _levelPreviewIcon = GDEDataManager.GetString(_key + "_" + levelPreviewIconKey, _levelPreviewIcon);
      _toshow = GDEDataManager.GetString(_key + "_" + toshowKey, _toshow);
      //以下是自定义类型初始化代码
      _unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
      // Nested records and lists follow the same pattern, with the current object or list passed
      // as the fallback.
      _upgradeItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + upgradeItemKey, _upgradeItem);
      _temppaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
      _tempwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
      _nowpaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
      _nowwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
      paint_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
      wheel_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
      borad_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + borad_listKey, borad_list);
    }
    /// <summary>
    /// 重置是否解锁为默认值
    /// </summary>
    public void Reset_isunlock()
    {
      // ResetToDefault runs first so that Get returns the record after the reset. The default is
      // then read back into the field without going through the setter, so no new save is written.
      GDEDataManager.ResetToDefault(_key, isunlockKey);
      Dictionary<string, object> data;
      // Get fills data with the record's dictionary, the same source LoadFromDict reads defaults
      // from.
      GDEDataManager.Get(_key, out data);
      data.TryGetBool(isunlockKey, out _isunlock);
    }
    /// <summary>
    /// 重置最大等级为默认值
    /// </summary>
    public void Reset_maxLevel()
    {
      GDEDataManager.ResetToDefault(_key, maxLevelKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetInt(maxLevelKey, out _maxLevel);
    }
    /// <summary>
    /// 重置当前语言等级为默认值
    /// </summary>
    public void Reset_nowLanLevel()
    {
      GDEDataManager.ResetToDefault(_key, nowLanLevelKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetInt(nowLanLevelKey, out _nowLanLevel);
    }
    /// <summary>
    /// 重置当前等级为默认值
    /// </summary>
    public void Reset_nowLevel()
    {
      GDEDataManager.ResetToDefault(_key, nowLevelKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetInt(nowLevelKey, out _nowLevel);
    }

    /// <summary>
    /// 重置速度为默认值
    /// </summary>
    public void Reset_speed()
    {
      GDEDataManager.ResetToDefault(_key, speedKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetFloat(speedKey, out _speed);
    }

    /// <summary>
    /// 重置转弯为默认值
    /// </summary>
    public void Reset_handl()
    {
      GDEDataManager.ResetToDefault(_key, handlKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetFloat(handlKey, out _handl);
    }

    /// <summary>
    /// 重置速度增益为默认值
    /// </summary>
    public void Reset_speedAdd()
    {
      GDEDataManager.ResetToDefault(_key, speedAddKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetFloat(speedAddKey, out _speedAdd);
    }

    /// <summary>
    /// 重置转弯增益为默认值
    /// </summary>
    public void Reset_handlAdd()
    {
      GDEDataManager.ResetToDefault(_key, handlAddKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetFloat(handlAddKey, out _handlAdd);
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
    /// 重置等级预览为默认值
    /// </summary>
    public void Reset_levelPreviewIcon()
    {
      GDEDataManager.ResetToDefault(_key, levelPreviewIconKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetString(levelPreviewIconKey, out _levelPreviewIcon);
    }

    /// <summary>
    /// 重置展示图为默认值
    /// </summary>
    public void Reset_toshow()
    {
      GDEDataManager.ResetToDefault(_key, toshowKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetString(toshowKey, out _toshow);
    }

    /// <summary>
    /// 重置解锁需要的道具为默认值
    /// </summary>
    public void Reset_unLockItem()
    {
      // Nested resets follow the same order as the scalar ones, then look up the default record by
      // name exactly as LoadFromDict does.
      GDEDataManager.ResetToDefault(_key, unLockItemKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      string tempString = String.Empty;
      data.TryGetString(unLockItemKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _unLockItem);
      // The result is assigned through the property rather than the field. If GetCustom returns a
      // different object than the default just looked up, the setter stores it again under the
      // prefixed key.
      unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
      // Calling ResetAll on the nested record passes the reset on into its own fields.
      unLockItem.ResetAll();
    }

    /// <summary>
    /// 重置升级需要的道具为默认值
    /// </summary>
    public void Reset_upgradeItem()
    {
      // Same sequence as Reset_unLockItem, applied to the upgrade item record.
      GDEDataManager.ResetToDefault(_key, upgradeItemKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      string tempString = String.Empty;
      data.TryGetString(upgradeItemKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _upgradeItem);
      upgradeItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + upgradeItemKey, _upgradeItem);
      upgradeItem.ResetAll();
    }

    /// <summary>
    /// 重置未保存的油漆为默认值
    /// </summary>
    public void Reset_temppaint()
    {
      GDEDataManager.ResetToDefault(_key, temppaintKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      string tempString = String.Empty;
      data.TryGetString(temppaintKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _temppaint);
      temppaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
      temppaint.ResetAll();
    }

    /// <summary>
    /// 重置未保存的轮子为默认值
    /// </summary>
    public void Reset_tempwheel()
    {
      GDEDataManager.ResetToDefault(_key, tempwheelKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      string tempString = String.Empty;
      data.TryGetString(tempwheelKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _tempwheel);
      tempwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
      tempwheel.ResetAll();
    }

    /// <summary>
    /// 重置当前油漆为默认值
    /// </summary>
    public void Reset_nowpaint()
    {
      GDEDataManager.ResetToDefault(_key, nowpaintKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      string tempString = String.Empty;
      data.TryGetString(nowpaintKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _nowpaint);
      nowpaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
      nowpaint.ResetAll();
    }

    /// <summary>
    /// 重置当前轮子为默认值
    /// </summary>
    public void Reset_nowwheel()
    {
      GDEDataManager.ResetToDefault(_key, nowwheelKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      string tempString = String.Empty;
      data.TryGetString(nowwheelKey, out tempString);
      GDEDataManager.DataDictionary.TryGetCustom(tempString, out _nowwheel);
      nowwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
      nowwheel.ResetAll();
    }


    /// <summary>
    /// 重置油漆(已购买/对应)(如果含有该皮肤)为默认值
    /// </summary>
    public void Reset_paint_list()
    {
      // The list reset reads the default list, overlays any saved list, then resets each element
      // in place.
      GDEDataManager.ResetToDefault(_key, paint_listKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetCustomList(paint_listKey, out paint_list);
      paint_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
      // Each element's ResetAll restores that item's own fields, so an empty list resets nothing
      // further.
      paint_list.ForEach(x => x.ResetAll());
    }

    /// <summary>
    /// 重置轮子(已购买/对应)(如果含有该皮肤)为默认值
    /// </summary>
    public void Reset_wheel_list()
    {
      GDEDataManager.ResetToDefault(_key, wheel_listKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetCustomList(wheel_listKey, out wheel_list);
      wheel_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
      wheel_list.ForEach(x => x.ResetAll());
    }

    /// <summary>
    /// 重置牌子(已购买/对应)(如果含有该皮肤)为默认值
    /// </summary>
    public void Reset_borad_list()
    {
      GDEDataManager.ResetToDefault(_key, borad_listKey);
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      data.TryGetCustomList(borad_listKey, out borad_list);
      borad_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + borad_listKey, borad_list);
      borad_list.ForEach(x => x.ResetAll());
    }


    /// <summary>
    /// 重置此类型的所有属性为默认值
    /// </summary>
    public void ResetAll()
    {
      // Every field key is reset in storage first. The order among these calls does not matter,
      // since each touches only its own key.
      GDEDataManager.ResetToDefault(_key, isunlockKey);
      GDEDataManager.ResetToDefault(_key, unLockItemKey);
      GDEDataManager.ResetToDefault(_key, upgradeItemKey);
      GDEDataManager.ResetToDefault(_key, speedKey);
      GDEDataManager.ResetToDefault(_key, handlKey);
      GDEDataManager.ResetToDefault(_key, maxLevelKey);
      GDEDataManager.ResetToDefault(_key, nowLanLevelKey);
      GDEDataManager.ResetToDefault(_key, nowLevelKey);
      GDEDataManager.ResetToDefault(_key, temppaintKey);
      GDEDataManager.ResetToDefault(_key, tempwheelKey);
      GDEDataManager.ResetToDefault(_key, nowpaintKey);
      GDEDataManager.ResetToDefault(_key, nowwheelKey);
      GDEDataManager.ResetToDefault(_key, iconKey);
      GDEDataManager.ResetToDefault(_key, levelPreviewIconKey);
      GDEDataManager.ResetToDefault(_key, toshowKey);
      GDEDataManager.ResetToDefault(_key, paint_listKey);
      GDEDataManager.ResetToDefault(_key, wheel_listKey);
      GDEDataManager.ResetToDefault(_key, borad_listKey);
      GDEDataManager.ResetToDefault(_key, speedAddKey);
      GDEDataManager.ResetToDefault(_key, handlAddKey);
      //以下是自定义类型初始化代码
      Reset_unLockItem();
      // The nested and list resets call ResetToDefault on their own keys again, and they also
      // reset the objects those fields point to, which the plain key resets above do not.
      Reset_upgradeItem();
      Reset_temppaint();
      Reset_tempwheel();
      Reset_nowpaint();
      Reset_nowwheel();
      Reset_paint_list();
      Reset_wheel_list();
      Reset_borad_list();
      // Reloading through LoadFromDict with the fresh record dictionary re-reads every field,
      // including the scalar ones that were only reset in storage above. If data comes back null,
      // LoadFromDict loads saved data alone.
      Dictionary<string, object> data;
      GDEDataManager.Get(_key, out data);
      LoadFromDict(_key, data);
    }
  }
}
