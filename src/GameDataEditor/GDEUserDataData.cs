/*
 * Holds one record of player data keyed by _key: five int and three string values. Whenever a
 * setter changes a value, it is mirrored into GDEDataManager under _key plus "_" plus that field's
 * key. LoadFromDict first fills the fields from a dictionary of defaults, then calls
 * LoadFromSavedData, which replaces each field with a saved value when GDEDataManager has one
 * under the same composite name. The Reset methods ask GDEDataManager to restore defaults, then
 * re-read the affected fields from the dictionary it returns for _key, so the in-memory copy
 * follows the reset.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// Serializable, with [SerializeField] on each backing field, so Unity can serialize the
    /// private values with the object.
    /// </summary>
    [System.Serializable]
    public class GDEUserDataData : IGDEData,IGDEPropertyFreeModeUnockStarNumber,IGDEPropertyGold,IGDEPropertyMoney,IGDEPropertyNowcar,IGDEPropertyNowlevel,IGDEPropertyNowMode,IGDEPropertyNowScene,IGDEPropertyTokenKey
    {
        [SerializeField]
        int _money;


        /// <summary>
        /// Writes through only on change, so assigning the current value makes no SetInt call. With
        /// _key "player" the value is stored under "player_money".
        /// </summary>
        public int money{
            get{
                return _money;
            }
            set{
                if(_money != value)
                {
                    _money = value;
                    GDEDataManager.SetInt(_key+"_"+moneyKey, _money);
                }
            }
        }

        [SerializeField]
        int _gold;


        public int gold{
            get{
                return _gold;
            }
            set{
                if(_gold != value)
                {
                    _gold = value;
                    GDEDataManager.SetInt(_key+"_"+goldKey, _gold);
                }
            }
        }

        [SerializeField]
        int _tokenKey;


        public int tokenKey{
            get{
                return _tokenKey;
            }
            set{
                if(_tokenKey != value)
                {
                    _tokenKey = value;
                    GDEDataManager.SetInt(_key+"_"+tokenKeyKey, _tokenKey);
                }
            }
        }

        [SerializeField]
        int _nowlevel;


        public int nowlevel{
            get{
                return _nowlevel;
            }
            set{
                if(_nowlevel != value)
                {
                    _nowlevel = value;
                    GDEDataManager.SetInt(_key+"_"+nowlevelKey, _nowlevel);
                }
            }
        }

        [SerializeField]
        int _FreeModeUnockStarNumber;


        public int FreeModeUnockStarNumber{
            get{
                return _FreeModeUnockStarNumber;
            }
            set{
                if(_FreeModeUnockStarNumber != value)
                {
                    _FreeModeUnockStarNumber = value;
                    GDEDataManager.SetInt(_key+"_"+FreeModeUnockStarNumberKey, _FreeModeUnockStarNumber);
                }
            }
        }

        [SerializeField]
        string _nowcar;


        public string nowcar{
            get{
                return _nowcar;
            }
            set{
                // String setters compare by value, so an equal but separate string instance does
                // not trigger a SetString write.
                if(_nowcar != value)
                {
                    _nowcar = value;
                    GDEDataManager.SetString(_key+"_"+nowcarKey, _nowcar);
                }
            }
        }

        [SerializeField]
        string _nowScene;


        public string nowScene{
            get{
                return _nowScene;
            }
            set{
                if(_nowScene != value)
                {
                    _nowScene = value;
                    GDEDataManager.SetString(_key+"_"+nowSceneKey, _nowScene);
                }
            }
        }

        [SerializeField]
        string _nowMode;


        public string nowMode{
            get{
                return _nowMode;
            }
            set{
                if(_nowMode != value)
                {
                    _nowMode = value;
                    GDEDataManager.SetString(_key+"_"+nowModeKey, _nowMode);
                }
            }
        }

        /// <summary>
        /// Leaves the key empty until LoadFromDict or LoadFromSavedData sets it. Setters called
        /// before that build names that start with "_", such as "_money".
        /// </summary>
        public GDEUserDataData()
        {
            _key = string.Empty;
        }

        public GDEUserDataData(string key)
        {
            _key = key;
        }

        #region Keys
        /// <summary>
        /// These field names are shared by the dictionary lookups, the saved-value names and
        /// ResetToDefault, so renaming one changes where that value is read and stored.
        /// </summary>
        static string moneyKey = "money";
        static string goldKey = "gold";
        static string tokenKeyKey = "tokenKey";
        static string nowlevelKey = "nowlevel";
        static string FreeModeUnockStarNumberKey = "FreeModeUnockStarNumber";
        static string nowcarKey = "nowcar";
        static string nowSceneKey = "nowScene";
        static string nowModeKey = "nowMode";

        #endregion

        #region Initialization
        /// <summary>
        /// Sets the key first, since every later lookup builds its names from it.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            // Without a dictionary, saved lookups fall back to whatever the fields already hold,
            // which on a new instance are 0 and null.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            //Cache prefab values
            dict.TryGetInt(moneyKey, out _money);
            dict.TryGetInt(goldKey, out _gold);
            dict.TryGetInt(tokenKeyKey, out _tokenKey);
            dict.TryGetInt(nowlevelKey, out _nowlevel);
            dict.TryGetInt(FreeModeUnockStarNumberKey, out _FreeModeUnockStarNumber);
            dict.TryGetString(nowcarKey, out _nowcar);
            dict.TryGetString(nowSceneKey, out _nowScene);
            dict.TryGetString(nowModeKey, out _nowMode);

            // Must run after the dictionary reads, because each saved lookup uses the just-loaded
            // dictionary value as its fallback. Saved values win, and fields with nothing saved
            // keep their defaults.
            LoadFromSavedData(dataKey);
        }
        /// <summary>
        /// Each GetInt and GetString call receives the field's current value as its fallback, so
        /// this method can be called alone to refresh from saved data without losing loaded values.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            //Check PlayerPrefs for overwritten data
            _money = GDEDataManager.GetInt(_key+"_"+moneyKey, _money);
            _gold = GDEDataManager.GetInt(_key+"_"+goldKey, _gold);
            _tokenKey = GDEDataManager.GetInt(_key+"_"+tokenKeyKey, _tokenKey);
            _nowlevel = GDEDataManager.GetInt(_key+"_"+nowlevelKey, _nowlevel);
            _FreeModeUnockStarNumber = GDEDataManager.GetInt(_key+"_"+FreeModeUnockStarNumberKey, _FreeModeUnockStarNumber);
            _nowcar = GDEDataManager.GetString(_key+"_"+nowcarKey, _nowcar);
            _nowScene = GDEDataManager.GetString(_key+"_"+nowSceneKey, _nowScene);
            _nowMode = GDEDataManager.GetString(_key+"_"+nowModeKey, _nowMode);

        }
        #endregion

        #region Updating Data

        /// <summary>
        /// Resets one field: GDEDataManager restores the default for this key and field, then the
        /// dictionary for _key is fetched and only money is re-read from it.
        /// </summary>
        public void Reset_money()
        {
            GDEDataManager.ResetToDefault(_key,moneyKey);
            Dictionary<string,object> dict; 
            // The dictionary is fetched after the reset call, so the re-read reflects the state
            // that call leaves.
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(moneyKey, out _money);
        }

        public void Reset_gold()
        {
            GDEDataManager.ResetToDefault(_key,goldKey);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(goldKey, out _gold);
        }

        public void Reset_tokenKey()
        {
            GDEDataManager.ResetToDefault(_key,tokenKeyKey);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(tokenKeyKey, out _tokenKey);
        }

        public void Reset_nowlevel()
        {
            GDEDataManager.ResetToDefault(_key,nowlevelKey);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(nowlevelKey, out _nowlevel);
        }

        public void Reset_FreeModeUnockStarNumber()
        {
            GDEDataManager.ResetToDefault(_key,FreeModeUnockStarNumberKey);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(FreeModeUnockStarNumberKey, out _FreeModeUnockStarNumber);
        }

        /// <summary>
        /// String fields reset the same way, reading the value back through TryGetString.
        /// </summary>
        public void Reset_nowcar()
        {
            GDEDataManager.ResetToDefault(_key,nowcarKey);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(nowcarKey, out _nowcar);
        }

        public void Reset_nowScene()
        {
            GDEDataManager.ResetToDefault(_key,nowSceneKey);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(nowSceneKey, out _nowScene);
        }

        public void Reset_nowMode()
        {
            GDEDataManager.ResetToDefault(_key,nowModeKey);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(nowModeKey, out _nowMode);
        }

        /// <summary>
        /// Resets all eight fields, then runs LoadFromDict on the fetched dictionary. That re-reads
        /// every default and also reapplies any saved values through LoadFromSavedData.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, moneyKey);
            GDEDataManager.ResetToDefault(_key, goldKey);
            GDEDataManager.ResetToDefault(_key, tokenKeyKey);
            GDEDataManager.ResetToDefault(_key, nowlevelKey);
            GDEDataManager.ResetToDefault(_key, nowcarKey);
            GDEDataManager.ResetToDefault(_key, nowSceneKey);
            GDEDataManager.ResetToDefault(_key, nowModeKey);
            GDEDataManager.ResetToDefault(_key, FreeModeUnockStarNumberKey);

            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }

        #endregion

    }
}
