/*
 * Holds one unlock-item record of six integer fields, five string fields and two nested type
 * objects, each stored in GDEDataManager under _key + "_" + field name. LoadFromDict fills the
 * fields from a definition dictionary and resolves the two nested types by string key.
 * LoadFromSavedData then overlays saved values. Setters persist a change immediately, comparing
 * ints and strings by value and the nested objects by reference. The per-field Reset_ methods and
 * ResetAll clear stored entries and re-read defaults, and for the nested types they also call the
 * nested objects' ResetAll.
 */
namespace GameDataEditor
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	[Serializable]
	public class GDEUnLockItemData : IGDEData, IGDEPropertyCoin, IGDEPropertyFirstPurchaseIcon, IGDEPropertyFirstPurchaseListOrder, IGDEPropertyFirstPurchaseUnlock, IGDEPropertyGold, IGDEPropertyGoodCount, IGDEPropertyInfo, IGDEPropertyItemType, IGDEPropertyOutletsPurchaseListOrder, IGDEPropertyPurchaseId, IGDEPropertyTokenKey, IGDEPropertyUnlockType, IGDEPropertyUsd
	{	
		[SerializeField]
		private int _goodCount;

		[SerializeField]
		private int _firstPurchaseListOrder;

		[SerializeField]
		private int _outletsPurchaseListOrder;

		[SerializeField]
		private int _coin;

		[SerializeField]
		private int _gold;

		[SerializeField]
		private int _tokenKey;

		[SerializeField]
		private string _usd;

		[SerializeField]
		private string _purchaseId;

		[SerializeField]
		private string _firstPurchaseUnlock;

		[SerializeField]
		private string _firstPurchaseIcon;

		[SerializeField]
		private string _info;

		[SerializeField]
		private GDEUnlockTypeData _unlockType;

		[SerializeField]
		private GDEItemTypeData _itemType;

		/// <summary>
		/// Leaves _key empty until LoadFromDict or LoadFromSavedData assigns the record key, from
		/// which every stored key is built.
		/// </summary>
		public GDEUnLockItemData()
		{
			_key = string.Empty;
		}
		
		public GDEUnLockItemData(string key)
		{
			_key = key;
		}

		/// <summary>
		/// Field names used as keys inside the definition dictionary and as suffixes of saved keys;
		/// with _key "item7", gold is saved under "item7_gold".
		/// </summary>
		private static string goodCountKey = "goodCount";
		private static string firstPurchaseListOrderKey = "firstPurchaseListOrder";
		private static string outletsPurchaseListOrderKey = "outletsPurchaseListOrder";
		private static string coinKey = "coin";
		private static string goldKey = "gold";
		private static string tokenKeyKey = "tokenKey";
		private static string usdKey = "usd";
		private static string purchaseIdKey = "purchaseId";
		private static string firstPurchaseUnlockKey = "firstPurchaseUnlock";
		private static string firstPurchaseIconKey = "firstPurchaseIcon";
		private static string infoKey = "info";
		private static string unlockTypeKey = "unlockType";
		private static string itemTypeKey = "itemType";

		public int goodCount {
			get { return _goodCount; }
			set {
				// Stores only on an actual change; the int and string setters below repeat this
				// pattern with SetInt or SetString.
				if (_goodCount != value)
				{
					_goodCount = value;
					GDEDataManager.SetInt(_key + "_" + goodCountKey, _goodCount);
				}
			}
		}

		public int firstPurchaseListOrder {
			get { return _firstPurchaseListOrder; }
			set {
				if (_firstPurchaseListOrder != value)
				{
					_firstPurchaseListOrder = value;
					GDEDataManager.SetInt(_key + "_" + firstPurchaseListOrderKey, _firstPurchaseListOrder);
				}
			}
		}

		public int outletsPurchaseListOrder {
			get { return _outletsPurchaseListOrder; }
			set {
				if (_outletsPurchaseListOrder != value)
				{
					_outletsPurchaseListOrder = value;
					GDEDataManager.SetInt(_key + "_" + outletsPurchaseListOrderKey, _outletsPurchaseListOrder);
				}
			}
		}

		public int coin {
			get { return _coin; }
			set {
				if (_coin != value)
				{
					_coin = value;
					GDEDataManager.SetInt(_key + "_" + coinKey, _coin);
				}
			}
		}

		public int gold {
			get { return _gold; }
			set {
				if (_gold != value)
				{
					_gold = value;
					GDEDataManager.SetInt(_key + "_" + goldKey, _gold);
				}
			}
		}

		public int tokenKey {
			get { return _tokenKey; }
			set {
				if (_tokenKey != value)
				{
					_tokenKey = value;
					GDEDataManager.SetInt(_key + "_" + tokenKeyKey, _tokenKey);
				}
			}
		}

		public string usd {
			get { return _usd; }
			set {
				// C# string inequality compares contents, so assigning equal text held in another
				// string instance does not trigger a save.
				if (_usd != value)
				{
					_usd = value;
					GDEDataManager.SetString(_key + "_" + usdKey, _usd);
				}
			}
		}

		public string purchaseId {
			get { return _purchaseId; }
			set {
				if (_purchaseId != value)
				{
					_purchaseId = value;
					GDEDataManager.SetString(_key + "_" + purchaseIdKey, _purchaseId);
				}
			}
		}

		public string firstPurchaseUnlock {
			get { return _firstPurchaseUnlock; }
			set {
				if (_firstPurchaseUnlock != value)
				{
					_firstPurchaseUnlock = value;
					GDEDataManager.SetString(_key + "_" + firstPurchaseUnlockKey, _firstPurchaseUnlock);
				}
			}
		}

		public string firstPurchaseIcon {
			get { return _firstPurchaseIcon; }
			set {
				if (_firstPurchaseIcon != value)
				{
					_firstPurchaseIcon = value;
					GDEDataManager.SetString(_key + "_" + firstPurchaseIconKey, _firstPurchaseIcon);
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

		public GDEUnlockTypeData unlockType {
			get { return _unlockType; }
			set {
				// Reference comparison: mutating the current unlock type in place and assigning it
				// back is not re-stored; only a different instance, or a switch to or from null,
				// calls SetCustom.
				if (!object.ReferenceEquals(_unlockType, value))
				{
					_unlockType = value;
					GDEDataManager.SetCustom<GDEUnlockTypeData>(_key + "_" + unlockTypeKey, _unlockType);
				}
			}
		}

		public GDEItemTypeData itemType {
			get { return _itemType; }
			set {
				// Same reference rule as unlockType, applied to the item type.
				if (!object.ReferenceEquals(_itemType, value))
				{
					_itemType = value;
					GDEDataManager.SetCustom<GDEItemTypeData>(_key + "_" + itemTypeKey, _itemType);
				}
			}
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// Setting _key first keeps the saved-key prefix used by LoadFromSavedData in line with
			// dataKey.
			_key = dataKey;

			// With no dictionary the definition step is skipped, and LoadFromSavedData receives
			// the fields' current values as its second arguments.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			dict.TryGetInt(goodCountKey, out _goodCount);
			dict.TryGetInt(firstPurchaseListOrderKey, out _firstPurchaseListOrder);
			dict.TryGetInt(outletsPurchaseListOrderKey, out _outletsPurchaseListOrder);
			dict.TryGetInt(coinKey, out _coin);
			dict.TryGetInt(goldKey, out _gold);
			dict.TryGetInt(tokenKeyKey, out _tokenKey);
			dict.TryGetString(usdKey, out _usd);
			dict.TryGetString(purchaseIdKey, out _purchaseId);
			dict.TryGetString(firstPurchaseUnlockKey, out _firstPurchaseUnlock);
			dict.TryGetString(firstPurchaseIconKey, out _firstPurchaseIcon);
			dict.TryGetString(infoKey, out _info);
			// Nested types are stored in the dictionary as string keys and resolved to objects
			// through GDEDataManager.DataDictionary; this local shadows the property name only
			// inside this method.
			string unlockType;
			dict.TryGetString(unlockTypeKey, out unlockType);
			GDEDataManager.DataDictionary.TryGetCustom<GDEUnlockTypeData>(unlockType, out _unlockType);
			string itemType;
			dict.TryGetString(itemTypeKey, out itemType);
			GDEDataManager.DataDictionary.TryGetCustom<GDEItemTypeData>(itemType, out _itemType);
			
			// Called last so saved values are applied over the definition values just read.
			LoadFromSavedData(dataKey);
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			// Each Get receives this record's key for the field plus the field's current value, so
			// the LoadFromDict-then-LoadFromSavedData order decides which value is passed along.
			_goodCount = GDEDataManager.GetInt(_key + "_" + goodCountKey, _goodCount);
			_firstPurchaseListOrder = GDEDataManager.GetInt(_key + "_" + firstPurchaseListOrderKey, _firstPurchaseListOrder);
			_outletsPurchaseListOrder = GDEDataManager.GetInt(_key + "_" + outletsPurchaseListOrderKey, _outletsPurchaseListOrder);
			_coin = GDEDataManager.GetInt(_key + "_" + coinKey, _coin);
			_gold = GDEDataManager.GetInt(_key + "_" + goldKey, _gold);
			_tokenKey = GDEDataManager.GetInt(_key + "_" + tokenKeyKey, _tokenKey);
			_usd = GDEDataManager.GetString(_key + "_" + usdKey, _usd);
			_purchaseId = GDEDataManager.GetString(_key + "_" + purchaseIdKey, _purchaseId);
			_firstPurchaseUnlock = GDEDataManager.GetString(_key + "_" + firstPurchaseUnlockKey, _firstPurchaseUnlock);
			_firstPurchaseIcon = GDEDataManager.GetString(_key + "_" + firstPurchaseIconKey, _firstPurchaseIcon);
			_info = GDEDataManager.GetString(_key + "_" + infoKey, _info);
			_unlockType = GDEDataManager.GetCustom<GDEUnlockTypeData>(_key + "_" + unlockTypeKey, _unlockType);
			_itemType = GDEDataManager.GetCustom<GDEItemTypeData>(_key + "_" + itemTypeKey, _itemType);
		}

		public void Reset_goodCount()
		{
			// Clears the saved entry for this field, then takes the value again from the record's
			// dictionary; the scalar Reset_ methods that follow repeat this with their own key and
			// TryGet type.
			GDEDataManager.ResetToDefault(_key, goodCountKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetInt(goodCountKey, out _goodCount);
		}

		public void Reset_firstPurchaseListOrder()
		{
			GDEDataManager.ResetToDefault(_key, firstPurchaseListOrderKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetInt(firstPurchaseListOrderKey, out _firstPurchaseListOrder);
		}

		public void Reset_outletsPurchaseListOrder()
		{
			GDEDataManager.ResetToDefault(_key, outletsPurchaseListOrderKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetInt(outletsPurchaseListOrderKey, out _outletsPurchaseListOrder);
		}

		public void Reset_coin()
		{
			GDEDataManager.ResetToDefault(_key, coinKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetInt(coinKey, out _coin);
		}

		public void Reset_gold()
		{
			GDEDataManager.ResetToDefault(_key, goldKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetInt(goldKey, out _gold);
		}

		public void Reset_tokenKey()
		{
			GDEDataManager.ResetToDefault(_key, tokenKeyKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetInt(tokenKeyKey, out _tokenKey);
		}

		public void Reset_usd()
		{
			GDEDataManager.ResetToDefault(_key, usdKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetString(usdKey, out _usd);
		}

		public void Reset_purchaseId()
		{
			GDEDataManager.ResetToDefault(_key, purchaseIdKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetString(purchaseIdKey, out _purchaseId);
		}

		public void Reset_firstPurchaseUnlock()
		{
			GDEDataManager.ResetToDefault(_key, firstPurchaseUnlockKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetString(firstPurchaseUnlockKey, out _firstPurchaseUnlock);
		}

		public void Reset_firstPurchaseIcon()
		{
			GDEDataManager.ResetToDefault(_key, firstPurchaseIconKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetString(firstPurchaseIconKey, out _firstPurchaseIcon);
		}

		public void Reset_info()
		{
			GDEDataManager.ResetToDefault(_key, infoKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			data.TryGetString(infoKey, out _info);
		}

		public void Reset_unlockType()
		{
			GDEDataManager.ResetToDefault(_key, unlockTypeKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			string customKey;
			data.TryGetString(unlockTypeKey, out customKey);
			// Resolves the default string key back to a unlock-type object, as LoadFromDict does.
			GDEDataManager.DataDictionary.TryGetCustom<GDEUnlockTypeData>(customKey, out _unlockType);
			
			// Goes through the property setter, which calls SetCustom only when GetCustom returns
			// a different instance from the one just resolved into _unlockType.
			unlockType = GDEDataManager.GetCustom<GDEUnlockTypeData>(_key + "_" + unlockTypeKey, _unlockType);
			// Resets the nested unlock type's own stored fields; unlockType must be non-null at
			// this point.
			unlockType.ResetAll();
		}

		public void Reset_itemType()
		{
			GDEDataManager.ResetToDefault(_key, itemTypeKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			string customKey;
			data.TryGetString(itemTypeKey, out customKey);
			GDEDataManager.DataDictionary.TryGetCustom<GDEItemTypeData>(customKey, out _itemType);
			
			// Same resolve, overlay and cascade steps as Reset_unlockType, applied to the item
			// type.
			itemType = GDEDataManager.GetCustom<GDEItemTypeData>(_key + "_" + itemTypeKey, _itemType);
			itemType.ResetAll();
		}

		public void ResetAll()
		{
			// Clears every field's stored entry before the nested resets and the reload below.
			GDEDataManager.ResetToDefault(_key, goodCountKey);
			GDEDataManager.ResetToDefault(_key, unlockTypeKey);
			GDEDataManager.ResetToDefault(_key, itemTypeKey);
			GDEDataManager.ResetToDefault(_key, firstPurchaseListOrderKey);
			GDEDataManager.ResetToDefault(_key, outletsPurchaseListOrderKey);
			GDEDataManager.ResetToDefault(_key, coinKey);
			GDEDataManager.ResetToDefault(_key, goldKey);
			GDEDataManager.ResetToDefault(_key, tokenKeyKey);
			GDEDataManager.ResetToDefault(_key, usdKey);
			GDEDataManager.ResetToDefault(_key, purchaseIdKey);
			GDEDataManager.ResetToDefault(_key, firstPurchaseUnlockKey);
			GDEDataManager.ResetToDefault(_key, firstPurchaseIconKey);
			GDEDataManager.ResetToDefault(_key, infoKey);

			// These go further than the key resets above by calling ResetAll on each nested
			// object.
			Reset_unlockType();
			Reset_itemType();
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			
			// Reloads all fields; if Get yields a null dictionary, LoadFromDict falls back to
			// saved data alone.
			LoadFromDict(_key, data);
		}
	}
}
