/////////////////////////////////////////////////定制代码,修改后严禁直接在GDE编辑器中编译 
using System.Collections.Generic;
namespace GameDataEditor
{
    /// <summary>
    /// Holds one level's settings and progress: 24 scalar fields mirrored into GDEDataManager, plus
    /// a list of GDEUnLockItemData reward entries. Each scalar setter writes under
    /// "&lt;_key&gt;_&lt;name&gt;", so key "level_1" with Time gives "level_1_Time". Getters only
    /// return the field and never touch the manager. Loading reads the dictionary first and then
    /// saved values, and each Reset_ method restores one field from the manager's defaults.
    /// </summary>
    [System.Serializable]
    public class GDELevelDataData : IGDEData, IGDEPropertyBackupRewardItemKey, IGDEPropertyBelongscene, IGDEPropertyBest, IGDEPropertyExmoney, IGDEPropertyG1st, IGDEPropertyG2st, IGDEPropertyG3st, IGDEPropertyHadRewarded, IGDEPropertyHp, IGDEPropertyIsCompleted, IGDEPropertyIsunlock, IGDEPropertyLevelNumber, IGDEPropertyMission1, IGDEPropertyMission2, IGDEPropertyMission3, IGDEPropertyMoney, IGDEPropertyNowStars, IGDEPropertyPaykey, IGDEPropertyShowName, IGDEPropertyTime, IGDEPropertyUnlockMoney, IGDEPropertyUsd, IGDEPropertyViewPath, IGDEPropertyWeather
    {
        /// <summary>
        /// Only the matching property setter, LoadFromDict, LoadFromSavedData and the matching
        /// Reset_ method change these backing fields. Assigning a field directly inside this class
        /// skips the store write that the setter performs.
        /// </summary>
        [UnityEngine.SerializeField] private bool _isunlock;
        [UnityEngine.SerializeField] private bool _hadRewarded;
        [UnityEngine.SerializeField] private bool _isCompleted;
        [UnityEngine.SerializeField] private int _levelNumber;
        [UnityEngine.SerializeField] private int _hp;
        [UnityEngine.SerializeField] private int _nowStars;
        [UnityEngine.SerializeField] private int _money;
        [UnityEngine.SerializeField] private int _weather;
        [UnityEngine.SerializeField] private int _unlockMoney;
        [UnityEngine.SerializeField] private float _Time;
        [UnityEngine.SerializeField] private float _g3st;
        [UnityEngine.SerializeField] private float _g2st;
        [UnityEngine.SerializeField] private float _g1st;
        [UnityEngine.SerializeField] private float _best;
        [UnityEngine.SerializeField] private float _exmoney;
        [UnityEngine.SerializeField] private string _showName;
        [UnityEngine.SerializeField] private string _belongscene;
        [UnityEngine.SerializeField] private string _mission1;
        [UnityEngine.SerializeField] private string _mission2;
        [UnityEngine.SerializeField] private string _mission3;
        [UnityEngine.SerializeField] private string _backupRewardItemKey;
        [UnityEngine.SerializeField] private string _usd;
        [UnityEngine.SerializeField] private string _paykey;
        [UnityEngine.SerializeField] private string _viewPath;
        /// <summary>
        /// The list has no property setter, so adding, removing or editing entries changes memory
        /// only until Set_levelRewardItems runs. LoadFromDict, LoadFromSavedData and the reset
        /// methods all assign a new reference here, so a reference to the old list held elsewhere
        /// stops matching this field.
        /// </summary>
        public List<GDEUnLockItemData> levelRewardItems;
    
        /// <summary>
        /// testing constructor
        /// </summary>
        public GDELevelDataData()
        {
            // _key stays empty until LoadFromDict or LoadFromSavedData assigns one, and every
            // store key built before that has no level prefix.
            _key = string.Empty;
        }
    
    
        /// <summary>
        /// Normal constructor
        /// </summary>
        public GDELevelDataData(string key)
        {
            _key = key;
        }
    
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string isunlockKey = "isunlock";
        /// <summary>
        /// 判断关卡是否解锁
        /// </summary>
        public bool isunlock
        {
            // Returns the in-memory field only. A value saved under the same store key by another
            // instance is not seen here until LoadFromSavedData runs.
            get
            {
                return _isunlock;
            }
            set 
            {
                // Writing only on change means that assigning the current value again makes no
                // store call. The stored key is "<_key>_isunlock".
                if(_isunlock != value)
                {
                    _isunlock = value;
                    // The field is assigned before SetBool, so memory and the written value agree
                    // once the call returns.
                    GDEDataManager.SetBool(_key + "_" + isunlockKey, _isunlock);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string hadRewardedKey = "hadRewarded";
        /// <summary>
        /// 已经领取奖励
        /// </summary>
        public bool hadRewarded
        {
            get
            {
                return _hadRewarded;
            }
            set 
            {
                if(_hadRewarded != value)
                {
                    _hadRewarded = value;
                    // Same write-on-change rule. Assigning true twice makes one SetBool call,
                    // under "<_key>_hadRewarded".
                    GDEDataManager.SetBool(_key + "_" + hadRewardedKey, _hadRewarded);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string isCompletedKey = "isCompleted";
        /// <summary>
        /// 判断关卡是否完成
        /// </summary>
        public bool isCompleted
        {
            get
            {
                return _isCompleted;
            }
            set 
            {
                if(_isCompleted != value)
                {
                    _isCompleted = value;
                    // Nothing here ties isCompleted to nowStars, hadRewarded or isunlock. Each
                    // flag is written on its own.
                    GDEDataManager.SetBool(_key + "_" + isCompletedKey, _isCompleted);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string levelNumberKey = "levelNumber";
        /// <summary>
        /// 关卡编号，迷雾为1-1，1-2...
        /// </summary>
        public int levelNumber
        {
            get
            {
                return _levelNumber;
            }
            set 
            {
                if(_levelNumber != value)
                {
                    _levelNumber = value;
                    // Stored as a plain integer through SetInt. The property holds no text form of
                    // the number.
                    GDEDataManager.SetInt(_key + "_" + levelNumberKey, _levelNumber);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string hpKey = "hp";
        /// <summary>
        /// 剩余血量
        /// </summary>
        public int hp
        {
            get
            {
                return _hp;
            }
            set 
            {
                if(_hp != value)
                {
                    _hp = value;
                    // No range check: zero, negative or any other int is stored exactly as
                    // assigned.
                    GDEDataManager.SetInt(_key + "_" + hpKey, _hp);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string nowStarsKey = "nowStars";
        /// <summary>
        /// 通过获得的星星
        /// </summary>
        public int nowStars
        {
            get
            {
                return _nowStars;
            }
            set 
            {
                if(_nowStars != value)
                {
                    _nowStars = value;
                    // Nothing here limits the star count or works it out from Time and the
                    // g1st–g3st thresholds. The caller's value is stored as given.
                    GDEDataManager.SetInt(_key + "_" + nowStarsKey, _nowStars);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string moneyKey = "money";
        /// <summary>
        /// 通关后获得的金币
        /// </summary>
        public int money
        {
            get
            {
                return _money;
            }
            set 
            {
                if(_money != value)
                {
                    _money = value;
                    // Written on its own. Nothing here combines money with exmoney.
                    GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string weatherKey = "weather";
        /// <summary>
        /// 天气
        /// </summary>
        public int weather
        {
            get
            {
                return _weather;
            }
            set 
            {
                if(_weather != value)
                {
                    _weather = value;
                    // The int is stored unchanged, and no mapping to a weather kind happens here.
                    GDEDataManager.SetInt(_key + "_" + weatherKey, _weather);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string unlockMoneyKey = "unlockMoney";
        /// <summary>
        /// 关卡解锁需要金币数目
        /// </summary>
        public int unlockMoney
        {
            get
            {
                return _unlockMoney;
            }
            set 
            {
                if(_unlockMoney != value)
                {
                    _unlockMoney = value;
                    // Stored as given. Nothing here compares unlockMoney with a balance or sets
                    // isunlock.
                    GDEDataManager.SetInt(_key + "_" + unlockMoneyKey, _unlockMoney);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string TimeKey = "Time";
        /// <summary>
        /// 通过关卡用时，用于排名榜
        /// </summary>
        public float Time
        {
            get
            {
                return _Time;
            }
            set 
            {
                // Float comparison is exact, so any change, however small, triggers SetFloat. NaN
                // never equals itself, so assigning NaN writes on every assignment.
                if(_Time != value)
                {
                    _Time = value;
                    GDEDataManager.SetFloat(_key + "_" + TimeKey, _Time);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string g3stKey = "g3st";
        /// <summary>
        /// 三星要求时间
        /// </summary>
        public float g3st
        {
            get
            {
                return _g3st;
            }
            set 
            {
                if(_g3st != value)
                {
                    _g3st = value;
                    // The threshold is stored on its own. Nothing orders g3st, g2st and g1st
                    // against each other.
                    GDEDataManager.SetFloat(_key + "_" + g3stKey, _g3st);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string g2stKey = "g2st";
        /// <summary>
        /// 二星要求时间
        /// </summary>
        public float g2st
        {
            get
            {
                return _g2st;
            }
            set 
            {
                if(_g2st != value)
                {
                    _g2st = value;
                    GDEDataManager.SetFloat(_key + "_" + g2stKey, _g2st);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string g1stKey = "g1st";
        /// <summary>
        /// 一星要求时间
        /// </summary>
        public float g1st
        {
            get
            {
                return _g1st;
            }
            set 
            {
                if(_g1st != value)
                {
                    _g1st = value;
                    // Like g3st and g2st, this value is only stored, and no star count is computed
                    // from it here.
                    GDEDataManager.SetFloat(_key + "_" + g1stKey, _g1st);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string bestKey = "best";
        /// <summary>
        /// 历史最高时间，爽快模式无，传奇模式有
        /// </summary>
        public float best
        {
            get
            {
                return _best;
            }
            set 
            {
                if(_best != value)
                {
                    _best = value;
                    // The setter writes whatever is assigned, even a worse time. Keeping the
                    // better of two times is up to the caller.
                    GDEDataManager.SetFloat(_key + "_" + bestKey, _best);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string exmoneyKey = "exmoney";
        /// <summary>
        /// 额外奖励金币 0.1表示10%
        /// </summary>
        public float exmoney
        {
            get
            {
                return _exmoney;
            }
            set 
            {
                if(_exmoney != value)
                {
                    _exmoney = value;
                    // Kept as the fraction itself, for example 0.1 rather than 10. No
                    // multiplication with money happens in this class.
                    GDEDataManager.SetFloat(_key + "_" + exmoneyKey, _exmoney);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string showNameKey = "showName";
        /// <summary>
        /// 展示名
        /// </summary>
        public string showName
        {
            get
            {
                return _showName;
            }
            set 
            {
                if(_showName != value)
                {
                    _showName = value;
                    // string != compares contents, so assigning an equal string built at runtime
                    // skips the write. Null versus non-null counts as a change.
                    GDEDataManager.SetString(_key + "_" + showNameKey, _showName);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string belongsceneKey = "belongscene";
        /// <summary>
        /// 所属场景
        /// </summary>
        public string belongscene
        {
            get
            {
                return _belongscene;
            }
            set 
            {
                if(_belongscene != value)
                {
                    _belongscene = value;
                    // Stored as free text. Nothing here checks that a scene with this name exists.
                    GDEDataManager.SetString(_key + "_" + belongsceneKey, _belongscene);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string mission1Key = "mission1";
        /// <summary>
        /// 任务1
        /// </summary>
        public string mission1
        {
            get
            {
                return _mission1;
            }
            set 
            {
                if(_mission1 != value)
                {
                    _mission1 = value;
                    // Each of the three mission strings has its own store key and setter, and they
                    // are written independently.
                    GDEDataManager.SetString(_key + "_" + mission1Key, _mission1);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string mission2Key = "mission2";
        /// <summary>
        /// 任务2
        /// </summary>
        public string mission2
        {
            get
            {
                return _mission2;
            }
            set 
            {
                if(_mission2 != value)
                {
                    _mission2 = value;
                    GDEDataManager.SetString(_key + "_" + mission2Key, _mission2);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string mission3Key = "mission3";
        /// <summary>
        /// 任务3
        /// </summary>
        public string mission3
        {
            get
            {
                return _mission3;
            }
            set 
            {
                if(_mission3 != value)
                {
                    _mission3 = value;
                    GDEDataManager.SetString(_key + "_" + mission3Key, _mission3);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string backupRewardItemKeyKey = "backupRewardItemKey";
        /// <summary>
        /// 子弹换赏金的itemKey
        /// </summary>
        public string backupRewardItemKey
        {
            get
            {
                return _backupRewardItemKey;
            }
            set 
            {
                if(_backupRewardItemKey != value)
                {
                    _backupRewardItemKey = value;
                    // The store key is "<_key>_backupRewardItemKey". The key name and field name
                    // both end in Key, which gives the doubled KeyKey in the static field name.
                    GDEDataManager.SetString(_key + "_" + backupRewardItemKeyKey, _backupRewardItemKey);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string usdKey = "usd";
        /// <summary>
        /// 价格,美分
        /// </summary>
        public string usd
        {
            get
            {
                return _usd;
            }
            set 
            {
                if(_usd != value)
                {
                    _usd = value;
                    // Held as text. No conversion to a number happens here, so an amount must be
                    // parsed wherever it is used.
                    GDEDataManager.SetString(_key + "_" + usdKey, _usd);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string paykeyKey = "paykey";
        /// <summary>
        /// 付费key
        /// </summary>
        public string paykey
        {
            get
            {
                return _paykey;
            }
            set 
            {
                if(_paykey != value)
                {
                    _paykey = value;
                    // Same write-on-change rule as the other strings, under "<_key>_paykey".
                    GDEDataManager.SetString(_key + "_" + paykeyKey, _paykey);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string viewPathKey = "viewPath";
        /// <summary>
        /// 视频路径
        /// </summary>
        public string viewPath
        {
            get
            {
                return _viewPath;
            }
            set 
            {
                if(_viewPath != value)
                {
                    _viewPath = value;
                    // Stored as given. Nothing here checks that the path points to an existing
                    // resource.
                    GDEDataManager.SetString(_key + "_" + viewPathKey, _viewPath);
                }
            }
        }
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string levelRewardItemsKey = "levelRewardItems";
        /// <summary>
        /// 通过关卡第一次获得的奖励
        /// </summary>
        public void Set_levelRewardItems()
        {
            // Writes the whole current list under "<_key>_levelRewardItems". This is the only
            // place in the class that saves the list, so call it after changing the list.
            GDEDataManager.SetCustomList<GDEUnLockItemData>(_key + "_" + levelRewardItemsKey, levelRewardItems);
        }
    
        /// <summary>
        /// If there is no instance data, either load a hard-coded copy or from saved data.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict){
            // Assigns _key first, so every later store key in this load, and in later setters,
            // uses the new prefix.
            _key = dataKey;
            // With no dictionary, each field's current value is passed straight to the Get calls
            // in LoadFromSavedData.
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
    
            // Get Variables
            dict.TryGetBool(isunlockKey, out _isunlock);
            dict.TryGetBool(hadRewardedKey, out _hadRewarded);
            dict.TryGetBool(isCompletedKey, out _isCompleted);
            dict.TryGetInt(levelNumberKey, out _levelNumber);
            dict.TryGetInt(hpKey, out _hp);
            dict.TryGetInt(nowStarsKey, out _nowStars);
            dict.TryGetInt(moneyKey, out _money);
            dict.TryGetInt(weatherKey, out _weather);
            dict.TryGetInt(unlockMoneyKey, out _unlockMoney);
            dict.TryGetFloat(TimeKey, out _Time);
            dict.TryGetFloat(g3stKey, out _g3st);
            dict.TryGetFloat(g2stKey, out _g2st);
            dict.TryGetFloat(g1stKey, out _g1st);
            dict.TryGetFloat(bestKey, out _best);
            dict.TryGetFloat(exmoneyKey, out _exmoney);
            dict.TryGetString(showNameKey, out _showName);
            dict.TryGetString(belongsceneKey, out _belongscene);
            dict.TryGetString(mission1Key, out _mission1);
            dict.TryGetString(mission2Key, out _mission2);
            dict.TryGetString(mission3Key, out _mission3);
            dict.TryGetString(backupRewardItemKeyKey, out _backupRewardItemKey);
            dict.TryGetString(usdKey, out _usd);
            dict.TryGetString(paykeyKey, out _paykey);
            dict.TryGetString(viewPathKey, out _viewPath);
            
            // The list reference is replaced by whatever TryGetCustomList hands back, and
            // LoadFromSavedData below replaces it once more.
            dict.TryGetCustomList<GDEUnLockItemData>(levelRewardItemsKey, out levelRewardItems);
            // Saved data is applied last, so a stored value, when GDEDataManager returns one,
            // takes the place of the dictionary value just read.
            LoadFromSavedData(dataKey);
        }
        /// <summary>
        /// Tries to load saved data.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            // Callers may pass a different key than before, and every Get below then reads under
            // that key.
            _key = dataKey;
    
            // Each Get receives the current field as its second argument. After LoadFromDict that
            // is the dictionary value. Straight after construction it is the C# default: false, 0,
            // 0f or null.
            _isunlock = GDEDataManager.GetBool(_key + "_" + isunlockKey, _isunlock);
            _hadRewarded = GDEDataManager.GetBool(_key + "_" + hadRewardedKey, _hadRewarded);
            _isCompleted = GDEDataManager.GetBool(_key + "_" + isCompletedKey, _isCompleted);
            _levelNumber = GDEDataManager.GetInt(_key + "_" + levelNumberKey, _levelNumber);
            _hp = GDEDataManager.GetInt(_key + "_" + hpKey, _hp);
            _nowStars = GDEDataManager.GetInt(_key + "_" + nowStarsKey, _nowStars);
            _money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
            _weather = GDEDataManager.GetInt(_key + "_" + weatherKey, _weather);
            _unlockMoney = GDEDataManager.GetInt(_key + "_" + unlockMoneyKey, _unlockMoney);
            // Float fields follow the same pattern, keyed as "<_key>_Time", "<_key>_g3st" and so
            // on.
            _Time = GDEDataManager.GetFloat(_key + "_" + TimeKey, _Time);
            _g3st = GDEDataManager.GetFloat(_key + "_" + g3stKey, _g3st);
            _g2st = GDEDataManager.GetFloat(_key + "_" + g2stKey, _g2st);
            _g1st = GDEDataManager.GetFloat(_key + "_" + g1stKey, _g1st);
            _best = GDEDataManager.GetFloat(_key + "_" + bestKey, _best);
            _exmoney = GDEDataManager.GetFloat(_key + "_" + exmoneyKey, _exmoney);
            _showName = GDEDataManager.GetString(_key + "_" + showNameKey, _showName);
            _belongscene = GDEDataManager.GetString(_key + "_" + belongsceneKey, _belongscene);
            _mission1 = GDEDataManager.GetString(_key + "_" + mission1Key, _mission1);
            _mission2 = GDEDataManager.GetString(_key + "_" + mission2Key, _mission2);
            _mission3 = GDEDataManager.GetString(_key + "_" + mission3Key, _mission3);
            _backupRewardItemKey = GDEDataManager.GetString(_key + "_" + backupRewardItemKeyKey, _backupRewardItemKey);
            _usd = GDEDataManager.GetString(_key + "_" + usdKey, _usd);
            _paykey = GDEDataManager.GetString(_key + "_" + paykeyKey, _paykey);
            _viewPath = GDEDataManager.GetString(_key + "_" + viewPathKey, _viewPath);
            
            // Assigns a new list reference, the same as every other path that loads the list.
            levelRewardItems = GDEDataManager.GetCustomList<GDEUnLockItemData>(_key + "_" + levelRewardItemsKey, levelRewardItems);
        }
    
        public void Reset_isunlock()
        {
            // ResetToDefault must run before Get, so that the dictionary read on the next lines
            // already contains the restored entry.
            GDEDataManager.ResetToDefault(_key, isunlockKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // Only _isunlock changes in memory. The other fields keep their values until their own
            // Reset_ method or a reload runs.
            customData.TryGetBool(isunlockKey, out _isunlock);
        }
        public void Reset_hadRewarded()
        {
            GDEDataManager.ResetToDefault(_key, hadRewardedKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // Assigns the backing field directly, so no SetBool follows the reset.
            customData.TryGetBool(hadRewardedKey, out _hadRewarded);
        }
        public void Reset_isCompleted()
        {
            GDEDataManager.ResetToDefault(_key, isCompletedKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetBool(isCompletedKey, out _isCompleted);
        }
        public void Reset_levelNumber()
        {
            GDEDataManager.ResetToDefault(_key, levelNumberKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // levelNumber is restored like any other field. Nothing else is recalculated from it.
            customData.TryGetInt(levelNumberKey, out _levelNumber);
        }
        public void Reset_hp()
        {
            GDEDataManager.ResetToDefault(_key, hpKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetInt(hpKey, out _hp);
        }
        public void Reset_nowStars()
        {
            GDEDataManager.ResetToDefault(_key, nowStarsKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // Restoring nowStars leaves isCompleted and hadRewarded as they were. Each needs its
            // own reset.
            customData.TryGetInt(nowStarsKey, out _nowStars);
        }
        public void Reset_money()
        {
            GDEDataManager.ResetToDefault(_key, moneyKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetInt(moneyKey, out _money);
        }
        public void Reset_weather()
        {
            GDEDataManager.ResetToDefault(_key, weatherKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetInt(weatherKey, out _weather);
        }
        public void Reset_unlockMoney()
        {
            GDEDataManager.ResetToDefault(_key, unlockMoneyKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetInt(unlockMoneyKey, out _unlockMoney);
        }
        public void Reset_Time()
        {
            GDEDataManager.ResetToDefault(_key, TimeKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // The same three steps for a float: reset the store entry, fetch the dictionary for
            // _key, then read Time back from it.
            customData.TryGetFloat(TimeKey, out _Time);
        }
        public void Reset_g3st()
        {
            GDEDataManager.ResetToDefault(_key, g3stKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetFloat(g3stKey, out _g3st);
        }
        public void Reset_g2st()
        {
            GDEDataManager.ResetToDefault(_key, g2stKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetFloat(g2stKey, out _g2st);
        }
        public void Reset_g1st()
        {
            GDEDataManager.ResetToDefault(_key, g1stKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetFloat(g1stKey, out _g1st);
        }
        public void Reset_best()
        {
            GDEDataManager.ResetToDefault(_key, bestKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetFloat(bestKey, out _best);
        }
        public void Reset_exmoney()
        {
            GDEDataManager.ResetToDefault(_key, exmoneyKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // exmoney is read back with TryGetFloat, matching the type used in LoadFromDict.
            customData.TryGetFloat(exmoneyKey, out _exmoney);
        }
        public void Reset_showName()
        {
            GDEDataManager.ResetToDefault(_key, showNameKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // The string resets follow the same order. The read is keyed by the bare name, not the
            // "<_key>_" prefixed store key.
            customData.TryGetString(showNameKey, out _showName);
        }
        public void Reset_belongscene()
        {
            GDEDataManager.ResetToDefault(_key, belongsceneKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetString(belongsceneKey, out _belongscene);
        }
        public void Reset_mission1()
        {
            GDEDataManager.ResetToDefault(_key, mission1Key);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetString(mission1Key, out _mission1);
        }
        public void Reset_mission2()
        {
            GDEDataManager.ResetToDefault(_key, mission2Key);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetString(mission2Key, out _mission2);
        }
        public void Reset_mission3()
        {
            GDEDataManager.ResetToDefault(_key, mission3Key);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetString(mission3Key, out _mission3);
        }
        public void Reset_backupRewardItemKey()
        {
            GDEDataManager.ResetToDefault(_key, backupRewardItemKeyKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // The dictionary key here is "backupRewardItemKey", the value of
            // backupRewardItemKeyKey.
            customData.TryGetString(backupRewardItemKeyKey, out _backupRewardItemKey);
        }
        public void Reset_usd()
        {
            GDEDataManager.ResetToDefault(_key, usdKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetString(usdKey, out _usd);
        }
        public void Reset_paykey()
        {
            GDEDataManager.ResetToDefault(_key, paykeyKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetString(paykeyKey, out _paykey);
        }
        public void Reset_viewPath()
        {
            GDEDataManager.ResetToDefault(_key, viewPathKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // After this call only viewPath differs from what LoadFromDict would have set, until
            // another field is changed.
            customData.TryGetString(viewPathKey, out _viewPath);
        }
        public void Reset_levelRewardItems()
        {
            // Restores the list entry in the store before any reading, the same as the scalar
            // resets.
            GDEDataManager.ResetToDefault(_key, levelRewardItemsKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // Reads the list from the dictionary for _key first.
            customData.TryGetCustomList<GDEUnLockItemData>(levelRewardItemsKey, out levelRewardItems);
            // Then GetCustomList reads the saved "<_key>_levelRewardItems" entry, with the
            // dictionary list as its second argument, and its result becomes the field.
            levelRewardItems = GDEDataManager.GetCustomList<GDEUnLockItemData>(_key + "_" + levelRewardItemsKey, levelRewardItems);
            // Calls ResetAll on every element of the list. An empty list does nothing, but the
            // list must be non-null at this point or ForEach cannot be called.
            levelRewardItems.ForEach(x=>x.ResetAll());
        }
    		
    	public void ResetAll()
    	{
            // Restores all 24 scalar keys plus levelRewardItemsKey in the store, in an order
            // unrelated to the order the fields are declared in. A new property needs its own line
            // here.
            GDEDataManager.ResetToDefault(_key, levelNumberKey);
            GDEDataManager.ResetToDefault(_key, isunlockKey);
            GDEDataManager.ResetToDefault(_key, showNameKey);
            GDEDataManager.ResetToDefault(_key, belongsceneKey);
            GDEDataManager.ResetToDefault(_key, TimeKey);
            GDEDataManager.ResetToDefault(_key, g3stKey);
            GDEDataManager.ResetToDefault(_key, g2stKey);
            GDEDataManager.ResetToDefault(_key, g1stKey);
            GDEDataManager.ResetToDefault(_key, hpKey);
            GDEDataManager.ResetToDefault(_key, nowStarsKey);
            GDEDataManager.ResetToDefault(_key, moneyKey);
            GDEDataManager.ResetToDefault(_key, bestKey);
            GDEDataManager.ResetToDefault(_key, exmoneyKey);
            GDEDataManager.ResetToDefault(_key, mission1Key);
            GDEDataManager.ResetToDefault(_key, mission2Key);
            GDEDataManager.ResetToDefault(_key, mission3Key);
            GDEDataManager.ResetToDefault(_key, weatherKey);
            GDEDataManager.ResetToDefault(_key, hadRewardedKey);
            GDEDataManager.ResetToDefault(_key, levelRewardItemsKey);
            GDEDataManager.ResetToDefault(_key, backupRewardItemKeyKey);
            GDEDataManager.ResetToDefault(_key, isCompletedKey);
            GDEDataManager.ResetToDefault(_key, unlockMoneyKey);
            GDEDataManager.ResetToDefault(_key, usdKey);
            GDEDataManager.ResetToDefault(_key, paykeyKey);
            GDEDataManager.ResetToDefault(_key, viewPathKey);
            // Resets the list key a second time and then resets each entry, before the fields are
            // reloaded below.
            Reset_levelRewardItems();
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // Reloads every field from the dictionary and then from saved data. The list reference
            // is replaced once more, so the list built inside Reset_levelRewardItems does not
            // survive as the field.
            LoadFromDict(_key,customData);
    	}
    }
}
