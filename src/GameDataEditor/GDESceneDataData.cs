/*
 * Holds one scene record of eighteen values (one bool, two ints, one float, twelve strings and two
 * Colors) in private fields and mirrors each to GDEDataManager under a stored key made of the
 * record key, an underscore and the field key. Loading runs in two stages: LoadFromDict copies
 * values out of a data dictionary, then LoadFromSavedData reads the stored per-field values,
 * passing each dictionary value as the fallback argument. Property setters write to the manager
 * only when the value actually changes. The Reset methods call ResetToDefault and then re-read the
 * field from the record's dictionary instead of from the stored key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDESceneDataData : IGDEData, IGDEPropertyUnLockItem
	{
		/// <summary>
		/// These strings serve two roles: they are the entry names LoadFromDict looks up, and they
		/// are the suffixes of stored keys. For example, record key Scene1 with moneyKey gives the
		/// stored key Scene1_money. Changing any of these values changes which saved entry is read
		/// and written.
		/// </summary>
		private static string isunlcokKey = "isunlcok";
		private static string moneyKey = "money";
		private static string itemSkinKey = "itemSkin";
		private static string lightKey = "light";
		private static string sceneNameKey = "sceneName";
		private static string usdKey = "usd";
		private static string paykeyKey = "paykey";
		private static string viewImageKey = "viewImage";
		private static string roadTextureKey = "roadTexture";
		private static string cliffTextureKey = "cliffTexture";
		private static string groundTextureKey = "groundTexture";
		private static string twoTextureKey = "twoTexture";
		private static string bottomTextureKey = "bottomTexture";
		private static string skymatKey = "skymat";
		private static string infoKey = "info";
		private static string sceneShowNameKey = "sceneShowName";
		private static string lightColorKey = "lightColor";
		private static string skyColorKey = "skyColor";

		/// <summary>
		/// A plain auto-property. No method in this class loads, saves or resets it, unlike the
		/// eighteen backed fields.
		/// </summary>
		public GDEUnLockItemData unLockItem { get; set; }

		private bool _isunlock;
		public bool isunlock
		{
			get { return _isunlock; }
			set 
			{
				// Assigning the value already held does nothing. Only a real change updates the
				// field and calls SetBool, so repeated assignments cause no extra writes.
				if(_isunlock != value)
				{
					_isunlock = value;
					GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlock);
				}
			}
		}

		private int _money;
		public int money
		{
			get { return _money; }
			set 
			{
				if(_money != value)
				{
					_money = value;
					GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
				}
			}
		}

		private int _itemSkin;
		public int itemSkin
		{
			get { return _itemSkin; }
			set 
			{
				if(_itemSkin != value)
				{
					_itemSkin = value;
					GDEDataManager.SetInt(_key + "_" + itemSkinKey, _itemSkin);
				}
			}
		}

		private float _light;
		public float light
		{
			get { return _light; }
			set 
			{
				// The check is exact float inequality. Assigning 0.5f when the field holds 0.5f
				// skips the write, but any difference at all, such as 0.5000001f, writes.
				if(_light != value)
				{
					_light = value;
					GDEDataManager.SetFloat(_key + "_" + lightKey, _light);
				}
			}
		}

		private string _sceneName;
		public string sceneName
		{
			get { return _sceneName; }
			set 
			{
				// String != compares contents, so assigning an equal string built elsewhere does
				// not reach SetString. Changing between null and a value does count as a change.
				if(_sceneName != value)
				{
					_sceneName = value;
					GDEDataManager.SetString(_key + "_" + sceneNameKey, _sceneName);
				}
			}
		}

		private string _usd;
		public string usd
		{
			get { return _usd; }
			set 
			{
				if(_usd != value)
				{
					_usd = value;
					GDEDataManager.SetString(_key + "_" + usdKey, _usd);
				}
			}
		}

		private string _paykey;
		public string paykey
		{
			get { return _paykey; }
			set 
			{
				if(_paykey != value)
				{
					_paykey = value;
					GDEDataManager.SetString(_key + "_" + paykeyKey, _paykey);
				}
			}
		}

		private string _viewImage;
		public string viewImage
		{
			get { return _viewImage; }
			set 
			{
				if(_viewImage != value)
				{
					_viewImage = value;
					GDEDataManager.SetString(_key + "_" + viewImageKey, _viewImage);
				}
			}
		}

		private string _roadTexture;
		public string roadTexture
		{
			get { return _roadTexture; }
			set 
			{
				if(_roadTexture != value)
				{
					_roadTexture = value;
					GDEDataManager.SetString(_key + "_" + roadTextureKey, _roadTexture);
				}
			}
		}

		private string _cliffTexture;
		public string cliffTexture
		{
			get { return _cliffTexture; }
			set 
			{
				if(_cliffTexture != value)
				{
					_cliffTexture = value;
					GDEDataManager.SetString(_key + "_" + cliffTextureKey, _cliffTexture);
				}
			}
		}

		private string _groundTexture;
		public string groundTexture
		{
			get { return _groundTexture; }
			set 
			{
				if(_groundTexture != value)
				{
					_groundTexture = value;
					GDEDataManager.SetString(_key + "_" + groundTextureKey, _groundTexture);
				}
			}
		}

		private string _twoTexture;
		public string twoTexture
		{
			get { return _twoTexture; }
			set 
			{
				if(_twoTexture != value)
				{
					_twoTexture = value;
					GDEDataManager.SetString(_key + "_" + twoTextureKey, _twoTexture);
				}
			}
		}

		private string _bottomTexture;
		public string bottomTexture
		{
			get { return _bottomTexture; }
			set 
			{
				if(_bottomTexture != value)
				{
					_bottomTexture = value;
					GDEDataManager.SetString(_key + "_" + bottomTextureKey, _bottomTexture);
				}
			}
		}

		private string _skymat;
		public string skymat
		{
			get { return _skymat; }
			set 
			{
				if(_skymat != value)
				{
					_skymat = value;
					GDEDataManager.SetString(_key + "_" + skymatKey, _skymat);
				}
			}
		}

		private string _info;
		public string info
		{
			get { return _info; }
			set 
			{
				if(_info != value)
				{
					_info = value;
					GDEDataManager.SetString(_key + "_" + infoKey, _info);
				}
			}
		}

		private string _sceneShowName;
		public string sceneShowName
		{
			get { return _sceneShowName; }
			set 
			{
				if(_sceneShowName != value)
				{
					_sceneShowName = value;
					GDEDataManager.SetString(_key + "_" + sceneShowNameKey, _sceneShowName);
				}
			}
		}

		private Color _lightColor;
		public Color lightColor
		{
			get { return _lightColor; }
			set 
			{
				if(_lightColor != value)
				{
					_lightColor = value;
					GDEDataManager.SetColor(_key + "_" + lightColorKey, _lightColor);
				}
			}
		}

		private Color _skyColor;
		public Color skyColor
		{
			get { return _skyColor; }
			set 
			{
				if(_skyColor != value)
				{
					_skyColor = value;
					GDEDataManager.SetColor(_key + "_" + skyColorKey, _skyColor);
				}
			}
		}

		/// <summary>
		/// With an empty key, any setter used before a load writes to a key made of just the
		/// underscore and the field key, such as _money.
		/// </summary>
		public GDESceneDataData(){ _key = string.Empty;}
		/// <summary>
		/// Only stores the key. No values are read until a load method runs, so every field keeps
		/// its type default (false, 0, null or the default Color) until then.
		/// </summary>
		public GDESceneDataData(string key){ _key = key;}		

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{			
			// Set first so that both loading stages and any later setter calls use the same record
			// key.
			_key = dataKey;
            
			// With no dictionary, only stored values are read. The fields then pass whatever they
			// already held as the fallback arguments.
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// Each field is passed as an out argument, and C# requires the callee to assign it. So
			// every field here is overwritten by whatever the helper yields, even when the entry
			// is missing, rather than kept from earlier.
			dict.TryGetBool(isunlcokKey, out _isunlock);
			dict.TryGetInt(moneyKey, out _money);
			dict.TryGetInt(itemSkinKey, out _itemSkin);
			dict.TryGetFloat(lightKey, out _light);
			dict.TryGetString(sceneNameKey, out _sceneName);
			dict.TryGetString(usdKey, out _usd);
			dict.TryGetString(paykeyKey, out _paykey);
			dict.TryGetString(viewImageKey, out _viewImage);
			dict.TryGetString(roadTextureKey, out _roadTexture);
			dict.TryGetString(cliffTextureKey, out _cliffTexture);
			dict.TryGetString(groundTextureKey, out _groundTexture);
			dict.TryGetString(twoTextureKey, out _twoTexture);
			dict.TryGetString(bottomTextureKey, out _bottomTexture);
			dict.TryGetString(skymatKey, out _skymat);
			dict.TryGetString(infoKey, out _info);
			dict.TryGetString(sceneShowNameKey, out _sceneShowName);
			dict.TryGetColor(lightColorKey, out _lightColor);
			dict.TryGetColor(skyColorKey, out _skyColor);

			// Runs after the dictionary pass, so stored per-field values are read last and their
			// results replace the dictionary values. The dictionary values serve as the fallbacks.
			LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Reads every field from the manager under _key plus an underscore plus the field key,
		/// passing the current field as the second argument. Called on its own, it uses whatever
		/// the fields already hold as those arguments, so its result can depend on whether
		/// LoadFromDict ran before.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
            
			_isunlock = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlock);
			_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
			_itemSkin = GDEDataManager.GetInt(_key + "_" + itemSkinKey, _itemSkin);
			_light = GDEDataManager.GetFloat(_key + "_" + lightKey, _light);
			_sceneName = GDEDataManager.GetString(_key + "_" + sceneNameKey, _sceneName);
			_usd = GDEDataManager.GetString(_key + "_" + usdKey, _usd);
			_paykey = GDEDataManager.GetString(_key + "_" + paykeyKey, _paykey);
			_viewImage = GDEDataManager.GetString(_key + "_" + viewImageKey, _viewImage);
			_roadTexture = GDEDataManager.GetString(_key + "_" + roadTextureKey, _roadTexture);
			_cliffTexture = GDEDataManager.GetString(_key + "_" + cliffTextureKey, _cliffTexture);
			_groundTexture = GDEDataManager.GetString(_key + "_" + groundTextureKey, _groundTexture);
			_twoTexture = GDEDataManager.GetString(_key + "_" + twoTextureKey, _twoTexture);
			_bottomTexture = GDEDataManager.GetString(_key + "_" + bottomTextureKey, _bottomTexture);
			_skymat = GDEDataManager.GetString(_key + "_" + skymatKey, _skymat);
			_info = GDEDataManager.GetString(_key + "_" + infoKey, _info);
			_sceneShowName = GDEDataManager.GetString(_key + "_" + sceneShowNameKey, _sceneShowName);
			_lightColor = GDEDataManager.GetColor(_key + "_" + lightColorKey, _lightColor);
			_skyColor = GDEDataManager.GetColor(_key + "_" + skyColorKey, _skyColor);
		}

		/// <summary>
		/// Three steps: ResetToDefault for this one field, Get for the record's dictionary, then a
		/// read of the field from that dictionary. The field is assigned directly rather than
		/// through the setter, so no SetBool follows the reset.
		/// </summary>
		public void Reset_isunlcok()
		{
			GDEDataManager.ResetToDefault(_key, isunlcokKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(isunlcokKey, out _isunlock);
		}		
		
		public void Reset_money()
		{
			GDEDataManager.ResetToDefault(_key, moneyKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(moneyKey, out _money);
		}		
		
		public void Reset_itemSkin()
		{
			GDEDataManager.ResetToDefault(_key, itemSkinKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(itemSkinKey, out _itemSkin);
		}		
		
		public void Reset_light()
		{
			GDEDataManager.ResetToDefault(_key, lightKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(lightKey, out _light);
		}		
		
		/// <summary>
		/// Same steps as Reset_isunlcok. The string comes from the record dictionary returned by
		/// Get, not from the stored key Scene1_sceneName style entry.
		/// </summary>
		public void Reset_sceneName()
		{
			GDEDataManager.ResetToDefault(_key, sceneNameKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(sceneNameKey, out _sceneName);
		}		
		
		public void Reset_usd()
		{
			GDEDataManager.ResetToDefault(_key, usdKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(usdKey, out _usd);
		}		
		
		public void Reset_paykey()
		{
			GDEDataManager.ResetToDefault(_key, paykeyKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(paykeyKey, out _paykey);
		}		
		
		public void Reset_viewImage()
		{
			GDEDataManager.ResetToDefault(_key, viewImageKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(viewImageKey, out _viewImage);
		}		
		
		public void Reset_roadTexture()
		{
			GDEDataManager.ResetToDefault(_key, roadTextureKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(roadTextureKey, out _roadTexture);
		}		
		
		public void Reset_cliffTexture()
		{
			GDEDataManager.ResetToDefault(_key, cliffTextureKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(cliffTextureKey, out _cliffTexture);
		}		
		
		public void Reset_groundTexture()
		{
			GDEDataManager.ResetToDefault(_key, groundTextureKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(groundTextureKey, out _groundTexture);
		}		
		
		public void Reset_twoTexture()
		{
			GDEDataManager.ResetToDefault(_key, twoTextureKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(twoTextureKey, out _twoTexture);
		}		
		
		public void Reset_bottomTexture()
		{
			GDEDataManager.ResetToDefault(_key, bottomTextureKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(bottomTextureKey, out _bottomTexture);
		}		
		
		public void Reset_skymat()
		{
			GDEDataManager.ResetToDefault(_key, skymatKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(skymatKey, out _skymat);
		}		
		
		public void Reset_info()
		{
			GDEDataManager.ResetToDefault(_key, infoKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(infoKey, out _info);
		}		
		
		public void Reset_sceneShowName()
		{
			GDEDataManager.ResetToDefault(_key, sceneShowNameKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(sceneShowNameKey, out _sceneShowName);
		}		
		
		/// <summary>
		/// Colors follow the same pattern through TryGetColor. The field is written directly, so no
		/// SetColor call follows.
		/// </summary>
		public void Reset_lightColor()
		{
			GDEDataManager.ResetToDefault(_key, lightColorKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetColor(lightColorKey, out _lightColor);
		}		
		
		public void Reset_skyColor()
		{
			GDEDataManager.ResetToDefault(_key, skyColorKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetColor(skyColorKey, out _skyColor);
		}		
		
		/// <summary>
		/// Calls ResetToDefault on all eighteen field keys, in an order different from the
		/// declarations, then reloads the whole record. A field added to the class is only covered
		/// here if it is added to this list and to both load methods.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, isunlcokKey);
			GDEDataManager.ResetToDefault(_key, sceneNameKey);
			GDEDataManager.ResetToDefault(_key, moneyKey);
			GDEDataManager.ResetToDefault(_key, usdKey);
			GDEDataManager.ResetToDefault(_key, paykeyKey);
			GDEDataManager.ResetToDefault(_key, viewImageKey);
			GDEDataManager.ResetToDefault(_key, roadTextureKey);
			GDEDataManager.ResetToDefault(_key, cliffTextureKey);
			GDEDataManager.ResetToDefault(_key, groundTextureKey);
			GDEDataManager.ResetToDefault(_key, twoTextureKey);
			GDEDataManager.ResetToDefault(_key, bottomTextureKey);
			GDEDataManager.ResetToDefault(_key, itemSkinKey);
			GDEDataManager.ResetToDefault(_key, lightKey);
			GDEDataManager.ResetToDefault(_key, lightColorKey);
			GDEDataManager.ResetToDefault(_key, skyColorKey);
			GDEDataManager.ResetToDefault(_key, skymatKey);
			GDEDataManager.ResetToDefault(_key, infoKey);
			GDEDataManager.ResetToDefault(_key, sceneShowNameKey);
			// If Get yields no dictionary, LoadFromDict takes its null branch and only stored
			// values are read back.
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}
	}
}
