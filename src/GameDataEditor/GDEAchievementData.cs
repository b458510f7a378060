/*
 * Holds one achievement record. LoadFromDict fills the fields from the data dictionary, then
 * LoadFromSavedData overrides each one with a saved value stored under the record key, an
 * underscore and the field name. Property setters save only when the value changes. The stage list
 * has no setter and is saved only by Set_stage_list. ResetAll clears the saved fields and reloads
 * from the dictionary.
 */
namespace GameDataEditor
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// One achievement: its progress value and the keys of its stages, nowStage being the stage
	/// shown. Each field is saved under "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	[Serializable]
	public class GDEAchievementData : IGDEData, IGDEPropertyIcon, IGDEPropertyNowStage, IGDEPropertyNowValue
	{
		[SerializeField]
		private float _nowValue;

		[SerializeField]
		private string _nowStage;

		[SerializeField]
		private string _icon;

		/// <summary>
		/// Keys of GDEAchievementStageData records. No property setter: after an in-place change
		/// call Set_stage_list, or the change is not saved.
		/// </summary>
		public List<string> stage_list;

		public GDEAchievementData()
		{
			_key = string.Empty;
		}

		public GDEAchievementData(string key)
		{
			_key = key;
		}

		private static string nowValueKey = "nowValue";
		private static string nowStageKey = "nowStage";
		private static string iconKey = "icon";
		private static string stage_listKey = "stage_list";

		public float nowValue {
			get { return _nowValue; }
			set {
				if (_nowValue != value)
				{
					_nowValue = value;
					GDEDataManager.SetFloat(_key + "_" + nowValueKey, _nowValue);
				}
			}
		}

		public string nowStage {
			get { return _nowStage; }
			set {
				if (_nowStage != value)
				{
					_nowStage = value;
					GDEDataManager.SetString(_key + "_" + nowStageKey, _nowStage);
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

		public void Set_stage_list()
		{
			// Saves the list as it stands now, so edits made in place are kept only after this
			// call.
			GDEDataManager.SetStringList(_key + "_" + stage_listKey, stage_list);
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// Without dictionary data, the current field values serve as fallbacks for the saved
			// lookup.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetFloat(nowValueKey, out _nowValue);
			dict.TryGetString(nowStageKey, out _nowStage);
			dict.TryGetString(iconKey, out _icon);
			dict.TryGetStringList(stage_listKey, out stage_list);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			// Each saved value falls back to the current field. For example, a dictionary nowValue
			// of 0 with a saved 3 loads 3.
			_nowValue = GDEDataManager.GetFloat(_key + "_" + nowValueKey, _nowValue);
			_nowStage = GDEDataManager.GetString(_key + "_" + nowStageKey, _nowStage);
			_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
			stage_list = GDEDataManager.GetStringList(_key + "_" + stage_listKey, stage_list);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, nowValueKey);
			GDEDataManager.ResetToDefault(_key, nowStageKey);
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, stage_listKey);

			// The saved fields are cleared first so that the reload below takes the dictionary
			// values.
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);

			LoadFromDict(_key, data);
		}
	}
}
