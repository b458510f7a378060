/*
 * Holds one special-offer record: a few scalar settings, one nested unlock item and a list of
 * unlock items. Each value is backed by GDEDataManager under the composite key _key + "_" + field
 * name. LoadFromDict fills the fields from a definition dictionary, and LoadFromSavedData then
 * overlays saved values. Property setters write a changed value straight back through the manager,
 * but the items list is written only when Set_items is called. The Reset_ methods and ResetAll
 * restore stored defaults, re-read the definition and cascade into the nested unlock items.
 */
namespace GameDataEditor
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	[Serializable]
	public class GDESpecialOfferData : IGDEData, IGDEPropertyAvailable, IGDEPropertyIcon, IGDEPropertyNormalWaitTime, IGDEPropertyPurchaseWaitTime, IGDEPropertyShowDuration, IGDEPropertyUnLockItem
	{	
		[SerializeField]
		private bool _available;

		[SerializeField]
		private int _showDuration;

		[SerializeField]
		private int _normalWaitTime;

		[SerializeField]
		private int _purchaseWaitTime;

		[SerializeField]
		private string _icon;

		[SerializeField]
		private GDEUnLockItemData _unLockItem;

		/// <summary>
		/// Public list with no setter logic: edits to the list or its elements are not stored until
		/// Set_items is called.
		/// </summary>
		public List<GDEUnLockItemData> items;

		public GDESpecialOfferData()
		{
			_key = string.Empty;
		}
		
		public GDESpecialOfferData(string key)
		{
			_key = key;
		}

		/// <summary>
		/// Field names used both as keys inside the definition dictionary and as suffixes of saved
		/// keys; with _key "offer1", the show duration is saved under "offer1_showDuration".
		/// </summary>
		private static string availableKey = "available";
		private static string showDurationKey = "showDuration";
		private static string normalWaitTimeKey = "normalWaitTime";
		private static string purchaseWaitTimeKey = "purchaseWaitTime";
		private static string iconKey = "icon";
		private static string unLockItemKey = "unLockItem";
		private static string itemsKey = "items";

		public bool available {
			get { return _available; }
			set {
				// Writes to the manager only when the value actually changes, so assigning the
				// same value saves nothing; the other scalar setters follow this pattern.
				if (_available != value)
				{
					_available = value;
					GDEDataManager.SetBool(_key + "_" + availableKey, _available);
				}
			}
		}

		public int showDuration {
			get { return _showDuration; }
			set {
				if (_showDuration != value)
				{
					_showDuration = value;
					GDEDataManager.SetInt(_key + "_" + showDurationKey, _showDuration);
				}
			}
		}

		public int normalWaitTime {
			get { return _normalWaitTime; }
			set {
				if (_normalWaitTime != value)
				{
					_normalWaitTime = value;
					GDEDataManager.SetInt(_key + "_" + normalWaitTimeKey, _normalWaitTime);
				}
			}
		}

		public int purchaseWaitTime {
			get { return _purchaseWaitTime; }
			set {
				if (_purchaseWaitTime != value)
				{
					_purchaseWaitTime = value;
					GDEDataManager.SetInt(_key + "_" + purchaseWaitTimeKey, _purchaseWaitTime);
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

		public GDEUnLockItemData unLockItem {
			get { return _unLockItem; }
			set {
				// Compares by reference, so assigning the same instance back after mutating it is
				// not re-stored; only a different object, or a switch to or from null, calls
				// SetCustom.
				if (!object.ReferenceEquals(_unLockItem, value))
				{
					_unLockItem = value;
					GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
				}
			}
		}

		public void Set_items()
		{
			GDEDataManager.SetCustomList<GDEUnLockItemData>(_key + "_" + itemsKey, items);
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// Set first so that LoadFromSavedData, at the end or in the null branch, builds saved
			// keys from the same dataKey; a null dictionary skips the definition reads.
			_key = dataKey;

			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			dict.TryGetBool(availableKey, out _available);
			dict.TryGetInt(showDurationKey, out _showDuration);
			dict.TryGetInt(normalWaitTimeKey, out _normalWaitTime);
			dict.TryGetInt(purchaseWaitTimeKey, out _purchaseWaitTime);
			dict.TryGetString(iconKey, out _icon);
			// The nested unlock item sits in the dictionary as a string key, which is looked up in
			// GDEDataManager.DataDictionary to get the object.
			string unLockItem;
			dict.TryGetString(unLockItemKey, out unLockItem);
			GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(unLockItem, out _unLockItem);
			
			dict.TryGetCustomList<GDEUnLockItemData>(itemsKey, out items);
			
			// Runs after the dictionary reads so saved values are applied over the definition
			// values.
			LoadFromSavedData(dataKey);
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			// Each field's current value is the second argument, so after LoadFromDict the
			// definition value is what accompanies the saved key.
			_available = GDEDataManager.GetBool(_key + "_" + availableKey, _available);
			_showDuration = GDEDataManager.GetInt(_key + "_" + showDurationKey, _showDuration);
			_normalWaitTime = GDEDataManager.GetInt(_key + "_" + normalWaitTimeKey, _normalWaitTime);
			_purchaseWaitTime = GDEDataManager.GetInt(_key + "_" + purchaseWaitTimeKey, _purchaseWaitTime);
			_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
			_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
			
			items = GDEDataManager.GetCustomList<GDEUnLockItemData>(_key + "_" + itemsKey, items);
		}

		public void Reset_available()
		{
			// Clears this field's stored entry for _key, then re-reads the field from the
			// dictionary returned by Get; every scalar Reset_ method uses these two steps.
			GDEDataManager.ResetToDefault(_key, availableKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetBool(availableKey, out _available);
		}

		public void Reset_showDuration()
		{
			GDEDataManager.ResetToDefault(_key, showDurationKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetInt(showDurationKey, out _showDuration);
		}

		public void Reset_normalWaitTime()
		{
			GDEDataManager.ResetToDefault(_key, normalWaitTimeKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetInt(normalWaitTimeKey, out _normalWaitTime);
		}

		public void Reset_purchaseWaitTime()
		{
			GDEDataManager.ResetToDefault(_key, purchaseWaitTimeKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetInt(purchaseWaitTimeKey, out _purchaseWaitTime);
		}

		public void Reset_icon()
		{
			GDEDataManager.ResetToDefault(_key, iconKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetString(iconKey, out _icon);
		}

		public void Reset_unLockItem()
		{
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			string customKey;
			data.TryGetString(unLockItemKey, out customKey);
			GDEDataManager.DataDictionary.TryGetCustom<GDEUnLockItemData>(customKey, out _unLockItem);
			
			// Assigns through the property, so SetCustom runs only if GetCustom returns a
			// different instance from the one just resolved; the result must be non-null for the
			// ResetAll call below.
			unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
			unLockItem.ResetAll();
		}

		public void Reset_items()
		{
			GDEDataManager.ResetToDefault(_key, itemsKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetCustomList<GDEUnLockItemData>(itemsKey, out items);
			
			// Same resolve-then-overlay order as Reset_unLockItem, after which each element's own
			// stored fields are reset.
			items = GDEDataManager.GetCustomList<GDEUnLockItemData>(_key + "_" + itemsKey, items);
			items.ForEach(x => x.ResetAll());
		}

		public void ResetAll()
		{
			// Clears every stored key first, then cascades into the nested objects, and finally
			// reloads all fields through LoadFromDict so definition and saved values apply in the
			// usual order.
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, availableKey);
			GDEDataManager.ResetToDefault(_key, itemsKey);
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			GDEDataManager.ResetToDefault(_key, showDurationKey);
			GDEDataManager.ResetToDefault(_key, normalWaitTimeKey);
			GDEDataManager.ResetToDefault(_key, purchaseWaitTimeKey);

			Reset_unLockItem();
			Reset_items();
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			LoadFromDict(_key, data);
		}
	}
}
