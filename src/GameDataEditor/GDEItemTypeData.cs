/////////////////////////////////////////////////定制代码,修改后严禁直接在GDE编辑器中编译 
using System.Collections.Generic;
namespace GameDataEditor
{
    /// <summary>
    /// Holds one item type's TypeName in a serializable field and copies each change into
    /// GDEDataManager under "&lt;_key&gt;_TypeName". For a key of "sword" the store key is
    /// "sword_TypeName".
    /// </summary>
    [System.Serializable]
    public class GDEItemTypeData : IGDEData, IGDEPropertyTypeName
    {
        [UnityEngine.SerializeField] private string _TypeName;
    
        /// <summary>
        /// testing constructor
        /// </summary>
        public GDEItemTypeData()
        {
            _key = string.Empty;
        }
    
    
        /// <summary>
        /// Normal constructor
        /// </summary>
        public GDEItemTypeData(string key)
        {
            _key = key;
        }
    
        /// <summary>
        /// Key to retrieve data
        /// </summary>
        private static string TypeNameKey = "TypeName";
        public string TypeName
        {
            get
            {
                return _TypeName;
            }
            set 
            {
                // Skips the store call when the same text is assigned again, because string !=
                // compares contents and not references. A change from null to text, or back, still
                // counts as a change.
                if(_TypeName != value)
                {
                    _TypeName = value;
                    GDEDataManager.SetString(_key + "_" + TypeNameKey, _TypeName);
                }
            }
        }
    
        /// <summary>
        /// If there is no instance data, either load a hard-coded copy or from saved data.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
    
            // Get Variables
            dict.TryGetString(TypeNameKey, out _TypeName);
            // Runs after the dictionary read, so GetString gets the dictionary value as its second
            // argument and its result replaces the field.
            LoadFromSavedData(dataKey);
        }
        /// <summary>
        /// Tries to load saved data.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
    
            _TypeName = GDEDataManager.GetString(_key + "_" + TypeNameKey, _TypeName);
        }
    
        public void Reset_TypeName()
        {
            // ResetToDefault has to run before Get so that the dictionary read afterwards shows
            // the reset. Only TypeName changes in memory.
            GDEDataManager.ResetToDefault(_key, TypeNameKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            customData.TryGetString(TypeNameKey, out _TypeName);
        }
    		
    	public void ResetAll()
    	{
            GDEDataManager.ResetToDefault(_key, TypeNameKey);
            Dictionary<string, object> customData;
            GDEDataManager.Get(_key, out customData);
            // LoadFromDict sets _key to the same value again, reads TypeName from the dictionary
            // and then applies saved data on top.
            LoadFromDict(_key,customData);
    	}
    }
}
