/*
 * Holds one record keyed by _key with two ints, a float, a Color and four Unity object references
 * (GameObject, Texture2D, Material, AudioClip). Each setter stores a changed value through the
 * matching typed GDEDataManager setter under _key plus "_" plus the field key, for example
 * "item_a1" for key "item". LoadFromDict reads dictionary defaults with typed TryGet calls, then
 * LoadFromSavedData overrides them with saved values, using the current field as the fallback. The
 * Reset methods restore defaults through GDEDataManager and re-read the affected fields.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDE豆腐干Data : IGDEData
    {
        /// <summary>
        /// Backing fields; the properties below wrap each one and write changes out.
        /// </summary>
        int _fuck;


        int _fuck2;


        float _a1;


        Color _a2;


        GameObject _a3;


        Texture2D _a4;


        Material _a5;


        AudioClip _a6;


        /// <summary>
        /// Skips the write when the value is unchanged, so assigning the same number again makes no
        /// SetInt call.
        /// </summary>
        public int fuck{
            get{
                return _fuck;
            }
            set{
                if(_fuck != value)
                {
                    _fuck = value;
                    GDEDataManager.SetInt(_key+"_"+fuckKey, _fuck);
                }
            }
        }


        public int fuck2{
            get{
                return _fuck2;
            }
            set{
                if(_fuck2 != value)
                {
                    _fuck2 = value;
                    GDEDataManager.SetInt(_key+"_"+fuck2Key, _fuck2);
                }
            }
        }


        /// <summary>
        /// Float comparison is exact, so any change in value, however small, is written through
        /// SetFloat.
        /// </summary>
        public float a1{
            get{
                return _a1;
            }
            set{
                if(_a1 != value)
                {
                    _a1 = value;
                    GDEDataManager.SetFloat(_key+"_"+a1Key, _a1);
                }
            }
        }


        /// <summary>
        /// Compares with Color's != operator and stores the new colour through SetColor under _key
        /// plus "_a2".
        /// </summary>
        public Color a2{
            get{
                return _a2;
            }
            set{
                if(_a2 != value)
                {
                    _a2 = value;
                    GDEDataManager.SetColor(_key+"_"+a2Key, _a2);
                }
            }
        }


        /// <summary>
        /// Object-reference setters follow the same pattern with Unity's != operator, passing the
        /// reference to the typed GDEDataManager setter.
        /// </summary>
        public GameObject a3{
            get{
                return _a3;
            }
            set{
                if(_a3 != value)
                {
                    _a3 = value;
                    GDEDataManager.SetGameObject(_key+"_"+a3Key, _a3);
                }
            }
        }


        public Texture2D a4{
            get{
                return _a4;
            }
            set{
                if(_a4 != value)
                {
                    _a4 = value;
                    GDEDataManager.SetTexture2D(_key+"_"+a4Key, _a4);
                }
            }
        }


        public Material a5{
            get{
                return _a5;
            }
            set{
                if(_a5 != value)
                {
                    _a5 = value;
                    GDEDataManager.SetMaterial(_key+"_"+a5Key, _a5);
                }
            }
        }


        public AudioClip a6{
            get{
                return _a6;
            }
            set{
                if(_a6 != value)
                {
                    _a6 = value;
                    GDEDataManager.SetAudioClip(_key+"_"+a6Key, _a6);
                }
            }
        }

        /// <summary>
        /// The key stays empty until loading, so setters used before LoadFromDict build names like
        /// "_fuck".
        /// </summary>
        public GDE豆腐干Data()
        {
            _key = string.Empty;
        }

        public GDE豆腐干Data(string key)
        {
            _key = key;
        }

        #region Keys
        static string fuckKey = "fuck";
        static string fuck2Key = "fuck2";
        static string a1Key = "a1";
        static string a2Key = "a2";
        static string a3Key = "a3";
        static string a4Key = "a4";
        static string a5Key = "a5";
        static string a6Key = "a6";

        #endregion

        #region Initialization
        /// <summary>
        /// The key is assigned before anything else because every saved-value name below is built
        /// from it.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            // With no dictionary, only saved values are consulted, and each falls back to the
            // field's current contents.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            //Cache prefab values
            dict.TryGetInt(fuckKey, out _fuck);
            dict.TryGetInt(fuck2Key, out _fuck2);
            // Each field uses the TryGet overload for its type, and the dictionary values act as
            // defaults.
            dict.TryGetFloat(a1Key, out _a1);
            dict.TryGetColor(a2Key, out _a2);
            dict.TryGetGameObject(a3Key, out _a3);
            dict.TryGetTexture2D(a4Key, out _a4);
            dict.TryGetMaterial(a5Key, out _a5);
            dict.TryGetAudioClip(a6Key, out _a6);

            // Runs last so saved values override the dictionary defaults just read.
            LoadFromSavedData(dataKey);
        }
        /// <summary>
        /// Passing each field as the fallback keeps its value when nothing is saved under the
        /// composite name.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            //Check PlayerPrefs for overwritten data
            _fuck = GDEDataManager.GetInt(_key+"_"+fuckKey, _fuck);
            _fuck2 = GDEDataManager.GetInt(_key+"_"+fuck2Key, _fuck2);
            _a1 = GDEDataManager.GetFloat(_key+"_"+a1Key, _a1);
            _a2 = GDEDataManager.GetColor(_key+"_"+a2Key, _a2);
            _a3 = GDEDataManager.GetGameObject(_key+"_"+a3Key, _a3);
            _a4 = GDEDataManager.GetTexture2D(_key+"_"+a4Key, _a4);
            _a5 = GDEDataManager.GetMaterial(_key+"_"+a5Key, _a5);
            _a6 = GDEDataManager.GetAudioClip(_key+"_"+a6Key, _a6);

        }
        #endregion

        #region Updating Data

        /// <summary>
        /// Resets one field to its default through GDEDataManager, then re-reads only that field
        /// from the dictionary fetched for _key.
        /// </summary>
        public void Reset_fuck()
        {
            GDEDataManager.ResetToDefault(_key,fuckKey);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(fuckKey, out _fuck);
        }

        public void Reset_fuck2()
        {
            GDEDataManager.ResetToDefault(_key,fuck2Key);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(fuck2Key, out _fuck2);
        }

        public void Reset_a1()
        {
            GDEDataManager.ResetToDefault(_key,a1Key);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(a1Key, out _a1);
        }

        public void Reset_a2()
        {
            GDEDataManager.ResetToDefault(_key,a2Key);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetColor(a2Key, out _a2);
        }

        /// <summary>
        /// Object-reference fields reset the same way, using the typed TryGet for each reference.
        /// </summary>
        public void Reset_a3()
        {
            GDEDataManager.ResetToDefault(_key,a3Key);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetGameObject(a3Key, out _a3);
        }

        public void Reset_a4()
        {
            GDEDataManager.ResetToDefault(_key,a4Key);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetTexture2D(a4Key, out _a4);
        }

        public void Reset_a5()
        {
            GDEDataManager.ResetToDefault(_key,a5Key);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetMaterial(a5Key, out _a5);
        }

        public void Reset_a6()
        {
            GDEDataManager.ResetToDefault(_key,a6Key);
            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            dict.TryGetAudioClip(a6Key, out _a6);
        }

        /// <summary>
        /// Resets all eight fields, then LoadFromDict re-reads every default and reapplies saved
        /// values, refreshing the whole object from the manager.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, fuckKey);
            GDEDataManager.ResetToDefault(_key, fuck2Key);
            GDEDataManager.ResetToDefault(_key, a1Key);
            GDEDataManager.ResetToDefault(_key, a2Key);
            GDEDataManager.ResetToDefault(_key, a3Key);
            GDEDataManager.ResetToDefault(_key, a4Key);
            GDEDataManager.ResetToDefault(_key, a5Key);
            GDEDataManager.ResetToDefault(_key, a6Key);

            Dictionary<string,object> dict; 
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }

        #endregion

    }
}
