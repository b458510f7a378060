/*
 * Holds one achievement stage record, loaded in two steps like the achievement record: dictionary
 * values first, then saved values under "<key>_<field>" override them. Each setter writes to
 * GDEDataManager only when the value changes, so assigning a private field directly is never
 * saved. ResetAll clears all six saved fields and then reloads the dictionary data, which returns
 * the claimed flag to its data default.
 */
namespace GameDataEditor
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// One stage of an achievement: the value to reach, the cash reward and whether it was
	/// claimed. Each field is saved under "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	[Serializable]
	public class GDEAchievementStageData : IGDEData, IGDEPropertyAchievementDescribe, IGDEPropertyAchievementStageName, IGDEPropertyHaveGet, IGDEPropertyReward, IGDEPropertyStageNumber, IGDEPropertyTotalValue
	{
		[SerializeField]
		private bool _haveGet;

		[SerializeField]
		private int _reward;

		[SerializeField]
		private int _stageNumber;

		[SerializeField]
		private float _totalValue;

		[SerializeField]
		private string _achievementStageName;

		[SerializeField]
		private string _achievementDescribe;

		public GDEAchievementStageData()
		{
			_key = string.Empty;
		}

		public GDEAchievementStageData(string key)
		{
			_key = key;
		}

		/// <summary>
		/// These names are both dictionary keys and saved-key suffixes, so renaming one leaves
		/// earlier saved values unread. For a record keyed s1, haveGet is saved as s1_haveGet.
		/// </summary>
		private static string haveGetKey = "haveGet";
		private static string rewardKey = "reward";
		private static string stageNumberKey = "stageNumber";
		private static string totalValueKey = "totalValue";
		private static string achievementStageNameKey = "achievementStageName";
		private static string achievementDescribeKey = "achievementDescribe";

		public bool haveGet {
			get { return _haveGet; }
			set {
				if (_haveGet != value)
				{
					// Claiming a stage is saved at once here; assigning the same value again
					// writes nothing.
					_haveGet = value;
					GDEDataManager.SetBool(_key + "_" + haveGetKey, _haveGet);
				}
			}
		}

		public int reward {
			get { return _reward; }
			set {
				if (_reward != value)
				{
					_reward = value;
					GDEDataManager.SetInt(_key + "_" + rewardKey, _reward);
				}
			}
		}

		public int stageNumber {
			get { return _stageNumber; }
			set {
				if (_stageNumber != value)
				{
					_stageNumber = value;
					GDEDataManager.SetInt(_key + "_" + stageNumberKey, _stageNumber);
				}
			}
		}

		public float totalValue {
			get { return _totalValue; }
			set {
				if (_totalValue != value)
				{
					// Floats are compared exactly, so any change at all is written.
					_totalValue = value;
					GDEDataManager.SetFloat(_key + "_" + totalValueKey, _totalValue);
				}
			}
		}

		public string achievementStageName {
			get { return _achievementStageName; }
			set {
				if (_achievementStageName != value)
				{
					_achievementStageName = value;
					GDEDataManager.SetString(_key + "_" + achievementStageNameKey, _achievementStageName);
				}
			}
		}

		public string achievementDescribe {
			get { return _achievementDescribe; }
			set {
				if (_achievementDescribe != value)
				{
					_achievementDescribe = value;
					GDEDataManager.SetString(_key + "_" + achievementDescribeKey, _achievementDescribe);
				}
			}
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// A null dictionary skips the data defaults and reads only the saved values.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetBool(haveGetKey, out _haveGet);
			dict.TryGetInt(rewardKey, out _reward);
			dict.TryGetInt(stageNumberKey, out _stageNumber);
			dict.TryGetFloat(totalValueKey, out _totalValue);
			dict.TryGetString(achievementStageNameKey, out _achievementStageName);
			dict.TryGetString(achievementDescribeKey, out _achievementDescribe);

			// This runs after the dictionary reads so that saved progress, such as a claimed
			// haveGet, wins over the data defaults.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			// The fallback is the value just read. For example, a reward of 100 from data with no
			// saved entry stays 100.
			_haveGet = GDEDataManager.GetBool(_key + "_" + haveGetKey, _haveGet);
			_reward = GDEDataManager.GetInt(_key + "_" + rewardKey, _reward);
			_stageNumber = GDEDataManager.GetInt(_key + "_" + stageNumberKey, _stageNumber);
			_totalValue = GDEDataManager.GetFloat(_key + "_" + totalValueKey, _totalValue);
			_achievementStageName = GDEDataManager.GetString(_key + "_" + achievementStageNameKey, _achievementStageName);
			_achievementDescribe = GDEDataManager.GetString(_key + "_" + achievementDescribeKey, _achievementDescribe);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, haveGetKey);
			GDEDataManager.ResetToDefault(_key, rewardKey);
			GDEDataManager.ResetToDefault(_key, stageNumberKey);
			GDEDataManager.ResetToDefault(_key, totalValueKey);
			GDEDataManager.ResetToDefault(_key, achievementStageNameKey);
			GDEDataManager.ResetToDefault(_key, achievementDescribeKey);

			// Re-fetches the record's raw data. If that data is missing, LoadFromDict falls back
			// to the saved values, which were just reset.
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);

			LoadFromDict(_key, data);
		}
	}
}
