/*
 * Holds a record of four values: a bool flag, an int order, a float and a nested
 * GDEUnLockItemData, each mirrored to GDEDataManager under the record key, an underscore and the
 * field key. The three plain values follow the usual pattern of change-only setters and a
 * dictionary-then-stored load. The nested item is found through a key string held in the data
 * dictionary, looked up in GDEDataManager.DataDictionary, and saved and read back with SetCustom
 * and GetCustom. Resetting the record also resets the nested item through its own ResetAll.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// Serializable, with SerializeField on the private backing fields, so Unity serializes those
    /// fields themselves and not the properties.
    /// </summary>
    [System.Serializable]
    public class GDEShopData : IGDEData, IGDEPropertyCompare, IGDEPropertyIsHot, IGDEPropertyListOrder, IGDEPropertyUnLockItem
    {
        [SerializeField]
        private bool _isHot;
        [SerializeField]
        private int _listOrder;
        [SerializeField]
        private float _compare;
        [SerializeField]
        private GDEUnLockItemData _unLockItem;

        private static string isHotKey = "isHot";
        private static string listOrderKey = "listOrder";
        private static string compareKey = "compare";
        private static string unLockItemKey = "unLockItem";

        public bool isHot 
        {
            get 
            {
                return _isHot;
            }
            set {
                if(_isHot != value)
                {
                    _isHot = value;
                    GDEDataManager.SetBool(_key + "_" + isHotKey, _isHot);
                }
		    }
        }

        public int listOrder
        {
            get
            {
                return _listOrder;
            }
            set
            {
                if (_listOrder != value)
                {
                    _listOrder = value;
                    GDEDataManager.SetInt(_key + "_" + listOrderKey, _listOrder);
                }
            }
        }

        public float compare
        {
            get
            {
                return _compare;
            }
            set
            {
                if (_compare != value)
                {
                    _compare = value;
                    GDEDataManager.SetFloat(_key + "_" + compareKey, _compare);
                }
            }
        }

   
        public GDEUnLockItemData unLockItem {

            get
            {
                return _unLockItem;
            }

            set
            {
                // Compares references, not contents. Assigning a different instance with equal
                // values still calls SetCustom, while reassigning the same instance does nothing.
                if ((object)_unLockItem != (object)value)
                {
                    _unLockItem = value;
                    GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
                }
            }
        }

        public GDEShopData()
        {
            _key = string.Empty;
        }

        public GDEShopData(string key)
        {
            _key = key;
        }

     

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }

            dict.TryGetBool(isHotKey, out _isHot);
            dict.TryGetInt(listOrderKey, out _listOrder);
            dict.TryGetFloat(compareKey, out _compare);
           
            // For the nested item the dictionary holds only a key string. That key is then
            // resolved against DataDictionary to get the object itself.
            string unlockkey;
		    dict.TryGetString(unLockItemKey, out unlockkey);
	  	    GDEDataManager.DataDictionary.TryGetCustom(unlockkey, out _unLockItem);
		           
            // Stored values are read afterwards, so they replace what the dictionary pass
            // produced.
            LoadFromSavedData(dataKey);
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            _isHot = GDEDataManager.GetBool(_key + "_" + isHotKey, _isHot);
            _listOrder = GDEDataManager.GetInt(_key + "_" + listOrderKey, _listOrder);
            _compare = GDEDataManager.GetFloat(_key + "_" + compareKey, _compare);
            // GetCustom receives the object found through the dictionary as its second argument,
            // the same way the plain fields receive their dictionary values.
            _unLockItem =  GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
        }

        public void Reset_isHot()
        {
            GDEDataManager.ResetToDefault(_key, isHotKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(isHotKey, out _isHot);

        }

        public void Reset_listOrder()
        {
            GDEDataManager.ResetToDefault(_key, listOrderKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(listOrderKey, out _listOrder);
        }

        public void Reset_compare()
        {
            GDEDataManager.ResetToDefault(_key, compareKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(compareKey, out _compare);
        }



        /// <summary>
        /// Resets the stored entry, then resolves the item again from the dictionary key. It then
        /// assigns through the setter, which calls SetCustom only if GetCustom returns a different
        /// instance, and finally resets the nested item's own values.
        /// </summary>
        public void Reset_unLockItem()
        {
            GDEDataManager.ResetToDefault(_key, unLockItemKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            string unlockkey;
            dict.TryGetString(unLockItemKey, out unlockkey);
            GDEDataManager.DataDictionary.TryGetCustom(unlockkey, out _unLockItem);
            unLockItem =  GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
            unLockItem.ResetAll();
        }


        /// <summary>
        /// Resets the three plain keys and unLockItemKey here. Reset_unLockItem then resets that
        /// key again and reloads and resets the item, and LoadFromDict finally reloads all four
        /// fields from the dictionary and stored values.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, listOrderKey);
            GDEDataManager.ResetToDefault(_key, compareKey);
            GDEDataManager.ResetToDefault(_key, isHotKey);
            GDEDataManager.ResetToDefault(_key, unLockItemKey);
            Reset_unLockItem();
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }
    }
}
