/*
 * Holds one game mode record and keeps each field in step with GDEDataManager's saved store. A
 * load has two passes: LoadFromDict reads base values from the record dictionary, then
 * LoadFromSavedData overlays any value saved for this key, using the value already loaded as the
 * fallback. Each property setter writes through to the store only when the value really changes.
 * ResetAll drops the saved entries and runs the same two-pass load again, so the fields fall back
 * to the record's base values.
 */
namespace GameDataEditor
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// One game mode, keyed by its GDEModeDataDataKeys name. Level records of the mode are keyed
	/// "&lt;modeName&gt;_Level&lt;N&gt;". Each field is saved under "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	[Serializable]
	public class GDEModeDataData : IGDEData, IGDEPropertyIcon, IGDEPropertyInfo, IGDEPropertyIsunlock, IGDEPropertyModeName, IGDEPropertyModeName_Show, IGDEPropertyMoney, IGDEPropertyNowCar, IGDEPropertyNowlevel, IGDEPropertyNowLevelData
	{
		[SerializeField]
		private bool _isunlock;

		[SerializeField]
		private int _money;

		[SerializeField]
		private int _nowlevel;

		[SerializeField]
		private string _modeName;

		[SerializeField]
		private string _modeName_Show;

		[SerializeField]
		private string _icon;

		[SerializeField]
		private string _info;

		/// <summary>
		/// Held by reference, and its setter compares identity, so changing fields on the same car
		/// object saves nothing here.
		/// </summary>
		[SerializeField]
		private GDECarData _nowCar;

		[SerializeField]
		private GDELevelDataData _nowLevelData;

		/// <summary>
		/// No property setter: after an in-place change call Set_Car_list, or the change is not saved.
		/// </summary>
		public List<GDECarData> Car_list;

		/// <summary>
		/// _key stays empty until a load sets it; a setter called before then saves under a key
		/// such as "_money".
		/// </summary>
		public GDEModeDataData()
		{
			_key = string.Empty;
		}

		public GDEModeDataData(string key)
		{
			_key = key;
		}

		/// <summary>
		/// Each name is both the field key inside the record dictionary and the suffix of the saved
		/// key; for a record key "ModeA", money is saved as "ModeA_money".
		/// </summary>
		private static string isunlockKey = "isunlock";
		private static string moneyKey = "money";
		private static string nowlevelKey = "nowlevel";
		private static string modeNameKey = "modeName";
		private static string modeName_ShowKey = "modeName_Show";
		private static string iconKey = "icon";
		private static string infoKey = "info";
		private static string nowCarKey = "nowCar";
		private static string nowLevelDataKey = "nowLevelData";
		private static string Car_listKey = "Car_list";

		public bool isunlock {
			get { return _isunlock; }
			set {
				// Equal values skip the store write: setting money from 100 to 100 saves nothing.
				if (_isunlock != value)
				{
					_isunlock = value;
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

		public int nowlevel {
			get { return _nowlevel; }
			set {
				if (_nowlevel != value)
				{
					_nowlevel = value;
					GDEDataManager.SetInt(_key + "_" + nowlevelKey, _nowlevel);
				}
			}
		}

		public string modeName {
			get { return _modeName; }
			set {
				// String != compares text, not reference, so assigning equal text does not save
				// again.
				if (_modeName != value)
				{
					_modeName = value;
					GDEDataManager.SetString(_key + "_" + modeNameKey, _modeName);
				}
			}
		}

		public string modeName_Show {
			get { return _modeName_Show; }
			set {
				if (_modeName_Show != value)
				{
					_modeName_Show = value;
					GDEDataManager.SetString(_key + "_" + modeName_ShowKey, _modeName_Show);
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

		public string info {
			get { return _info; }
			set {
				if (_info != value)
				{
					_info = value;
					GDEDataManager.SetString(_key + "_" + infoKey, _info);
				}
			}
		}

		public GDECarData nowCar {
			get { return _nowCar; }
			set {
				// Reference comparison: assigning a different object with equal contents still
				// saves, while re-assigning the same object does not.
				if (!object.ReferenceEquals(_nowCar, value))
				{
					_nowCar = value;
					GDEDataManager.SetCustom<GDECarData>(_key + "_" + nowCarKey, _nowCar);
				}
			}
		}

		public GDELevelDataData nowLevelData {
			get { return _nowLevelData; }
			set {
				if (!object.ReferenceEquals(_nowLevelData, value))
				{
					_nowLevelData = value;
					GDEDataManager.SetCustom<GDELevelDataData>(_key + "_" + nowLevelDataKey, _nowLevelData);
				}
			}
		}

		public void Set_Car_list()
		{
			// The whole list is written under one key, so it must be called again after every
			// in-place change to the list.
			GDEDataManager.SetCustomList<GDECarData>(_key + "_" + Car_listKey, Car_list);
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// The key is set first so the saved-data pass and any later setter use this record's
			// key.
			_key = dataKey;

			// With no dictionary, only saved values load, and fields with no saved entry keep
			// whatever they held before.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			// Dictionary keys are the bare field names, without the record-key prefix.
			dict.TryGetBool(isunlockKey, out _isunlock);
			dict.TryGetInt(moneyKey, out _money);
			dict.TryGetInt(nowlevelKey, out _nowlevel);
			dict.TryGetString(modeNameKey, out _modeName);
			dict.TryGetString(modeName_ShowKey, out _modeName_Show);
			dict.TryGetString(iconKey, out _icon);
			dict.TryGetString(infoKey, out _info);
			// The car is stored as a record name and resolved through DataDictionary to a
			// GDECarData.
			string nowCar;
			dict.TryGetString(nowCarKey, out nowCar);
			GDEDataManager.DataDictionary.TryGetCustom<GDECarData>(nowCar, out _nowCar);
			string nowLevelData;
			dict.TryGetString(nowLevelDataKey, out nowLevelData);
			GDEDataManager.DataDictionary.TryGetCustom<GDELevelDataData>(nowLevelData, out _nowLevelData);
			dict.TryGetCustomList<GDECarData>(Car_listKey, out Car_list);

			// Runs last so saved values win over the base values just read.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			// Each Get takes the current field as its default, so a field with no saved entry
			// keeps the value from the dictionary pass.
			_isunlock = GDEDataManager.GetBool(_key + "_" + isunlockKey, _isunlock);
			_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
			_nowlevel = GDEDataManager.GetInt(_key + "_" + nowlevelKey, _nowlevel);
			_modeName = GDEDataManager.GetString(_key + "_" + modeNameKey, _modeName);
			_modeName_Show = GDEDataManager.GetString(_key + "_" + modeName_ShowKey, _modeName_Show);
			_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
			_info = GDEDataManager.GetString(_key + "_" + infoKey, _info);
			_nowCar = GDEDataManager.GetCustom<GDECarData>(_key + "_" + nowCarKey, _nowCar);
			_nowLevelData = GDEDataManager.GetCustom<GDELevelDataData>(_key + "_" + nowLevelDataKey, _nowLevelData);
			Car_list = GDEDataManager.GetCustomList<GDECarData>(_key + "_" + Car_listKey, Car_list);
		}

		public void ResetAll()
		{
			// Every field is reset, one call each, before the reload, so no stale saved value can
			// overlay the base values.
			GDEDataManager.ResetToDefault(_key, isunlockKey);
			GDEDataManager.ResetToDefault(_key, moneyKey);
			GDEDataManager.ResetToDefault(_key, nowlevelKey);
			GDEDataManager.ResetToDefault(_key, modeNameKey);
			GDEDataManager.ResetToDefault(_key, modeName_ShowKey);
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, infoKey);
			GDEDataManager.ResetToDefault(_key, nowCarKey);
			GDEDataManager.ResetToDefault(_key, nowLevelDataKey);
			GDEDataManager.ResetToDefault(_key, Car_listKey);

			// If no record data comes back, LoadFromDict falls through to the saved-data pass
			// alone.
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);

			LoadFromDict(_key, data);
		}
	}
}
