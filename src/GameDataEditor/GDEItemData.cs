/*
 * Holds one paint, wheel or plate record of a car, loaded in the same order as the other records:
 * dictionary values first, then saved values under "<key>_<field>" override them. Its unLockItem
 * links another record. The dictionary keeps only that record's key, which is resolved through the
 * data dictionary. Setters save on change, so FirstPurchaseControl's isunlock = true is stored at
 * once. ResetAll clears the saved fields and reloads.
 */
namespace GameDataEditor
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// One paint, wheel or plate of a car. Each field is saved under "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	[Serializable]
	public class GDEItemData : IGDEData, IGDEPropertyIcon, IGDEPropertyIsunlock, IGDEPropertyMoney, IGDEPropertyPaintcolor, IGDEPropertyResouce, IGDEPropertyUnLockItem
	{
		[SerializeField]
		private bool _isunlock;

		[SerializeField]
		private int _money;

		[SerializeField]
		private Color _paintcolor;

		[SerializeField]
		private string _icon;

		[SerializeField]
		private string _resouce;

		[SerializeField]
		private GDEUnLockItemData _unLockItem;

		public GDEItemData()
		{
			_key = string.Empty;
		}

		public GDEItemData(string key)
		{
			_key = key;
		}

		private static string isunlockKey = "isunlock";
		private static string moneyKey = "money";
		private static string paintcolorKey = "paintcolor";
		private static string iconKey = "icon";
		private static string resouceKey = "resouce";
		private static string unLockItemKey = "unLockItem";

		public bool isunlock {
			get { return _isunlock; }
			set {
				if (_isunlock != value)
				{
					_isunlock = value;
					// Once true and saved, later loads keep the item unlocked over the data
					// default.
					GDEDataManager.SetBool(_key + "_" + isunlockKey, _isunlock);
				}
			}
		}

		public int money {
			get { return _money; }
			set {
				if (_money != value)
				{
					_money = value;
					GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
				}
			}
		}

		public Color paintcolor {
			get { return _paintcolor; }
			set {
				if (_paintcolor != value)
				{
					_paintcolor = value;
					GDEDataManager.SetColor(_key + "_" + paintcolorKey, _paintcolor);
				}
			}
		}

		public string icon {
			get { return _icon; }
			set {
				if (_icon != value)
				{
					_icon = value;
					GDEDataManager.SetString(_key + "_" + iconKey, _icon);
				}
			}
		}

		public string resouce {
			get { return _resouce; }
			set {
				if (_resouce != value)
				{
					_resouce = value;
					GDEDataManager.SetString(_key + "_" + resouceKey, _resouce);
				}
			}
		}

		public GDEUnLockItemData unLockItem {
			get { return _unLockItem; }
			set {
				// Compared by reference. A different object for the same record is written again,
				// while changing the fields of the held object writes nothing here.
				if (!object.ReferenceEquals(_unLockItem, value))
				{
					_unLockItem = value;
					GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
				}
			}
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetBool(isunlockKey, out _isunlock);
			dict.TryGetInt(moneyKey, out _money);
			dict.TryGetColor(paintcolorKey, out _paintcolor);
			dict.TryGetString(iconKey, out _icon);
			dict.TryGetString(resouceKey, out _resouce);
			// The dictionary holds the linked record's key, not the record, so the key is looked
			// up to get the object.
			string unLockItem;
			dict.TryGetString(unLockItemKey, out unLockItem);
			GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(unLockItem, out _unLockItem);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			_isunlock = GDEDataManager.GetBool(_key + "_" + isunlockKey, _isunlock);
			_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
			_paintcolor = GDEDataManager.GetColor(_key + "_" + paintcolorKey, _paintcolor);
			_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
			_resouce = GDEDataManager.GetString(_key + "_" + resouceKey, _resouce);
			// A saved link, if there is one, replaces the link from the dictionary; the current
			// link is the fallback.
			_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, isunlockKey);
			GDEDataManager.ResetToDefault(_key, moneyKey);
			GDEDataManager.ResetToDefault(_key, paintcolorKey);
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, resouceKey);
			// The link key is reset along with the other fields, so the reload resolves the link
			// from data again.
			GDEDataManager.ResetToDefault(_key, unLockItemKey);

			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);

			LoadFromDict(_key, data);
		}
	}
}
