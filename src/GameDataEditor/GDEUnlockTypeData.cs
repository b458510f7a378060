/*
 * Holds one unlock-type record whose only field, TypeName, is read from a definition dictionary
 * and overlaid with the value saved in GDEDataManager under _key + "_TypeName". Its setter writes
 * the value back there when it changes. Reset_TypeName and ResetAll clear the saved entry and
 * re-read the definition value.
 */
namespace GameDataEditor
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	[Serializable]
	public class GDEUnlockTypeData : IGDEData, IGDEPropertyTypeName
	{	
		[SerializeField]
		private string _TypeName;

		public GDEUnlockTypeData()
		{
			_key = string.Empty;
		}
		
		public GDEUnlockTypeData(string key)
		{
			_key = key;
		}

		private static string TypeNameKey = "TypeName";

		public string TypeName {
			get { return _TypeName; }
			set {
				// String contents are compared, so only different text triggers SetString.
				if (_TypeName != value)
				{
					_TypeName = value;
					GDEDataManager.SetString(_key + "_" + TypeNameKey, _TypeName);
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
			
			dict.TryGetString(TypeNameKey, out _TypeName);
			
			LoadFromSavedData(dataKey);
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			_TypeName = GDEDataManager.GetString(_key + "_" + TypeNameKey, _TypeName);
		}

		public void Reset_TypeName()
		{
			GDEDataManager.ResetToDefault(_key, TypeNameKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetString(TypeNameKey, out _TypeName);
		}

		public void ResetAll()
		{
			// Unlike Reset_TypeName, reloads through LoadFromDict, so a null dictionary from Get
			// leads to saved data being read alone.
			GDEDataManager.ResetToDefault(_key, TypeNameKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			LoadFromDict(_key, data);
		}
	}
}
