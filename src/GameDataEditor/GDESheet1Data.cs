/*
 * Holds a record of six values (one bool, one int and four floats), each cached in a private field
 * and mirrored to GDEDataManager under the record key joined by an underscore to the field key.
 * LoadFromDict copies values from a data dictionary and then has LoadFromSavedData read the stored
 * per-field values, passing each dictionary value as the fallback argument. Setters write only on
 * change. The Reset methods call ResetToDefault and then re-read the field from the record's
 * dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    public class GDESheet1Data : IGDEData
    {
        /// <summary>
        /// Each string is both a dictionary entry name and a stored-key suffix. For record key R1,
        /// g1stKey gives R1_g1st. TimeKey keeps its capital T, so that stored key is R1_Time.
        /// </summary>
        private static string isunlcokKey = "isunlcok";
        private static string hpKey = "hp";
        private static string TimeKey = "Time";
        private static string g3stKey = "g3st";
        private static string g2stKey = "g2st";
        private static string g1stKey = "g1st";

        private bool _isunlcok;
        public bool isunlcok
        {
            get { return _isunlcok; }
            set
            {
                // Only a changed value is stored. Assigning the current value skips SetBool
                // entirely.
                if (_isunlcok != value)
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
                }
            }
        }
        private int _hp;
        public int hp
        {
            get { return _hp; }
            set
            {
                if (_hp != value)
                {
                    _hp = value;
                    GDEDataManager.SetInt(_key + "_" + hpKey, _hp);
                }
            }
        }
        private float _Time;
        public float Time
        {
            get { return _Time; }
            set
            {
                // Exact float comparison: assigning the value already held skips SetFloat, while
                // any differing float, however close, writes.
                if (_Time != value)
                {
                    _Time = value;
                    GDEDataManager.SetFloat(_key + "_" + TimeKey, _Time);
                }
            }
        }
        private float _g3st;
        public float g3st
        {
            get { return _g3st; }
            set
            {
                if (_g3st != value)
                {
                    _g3st = value;
                    GDEDataManager.SetFloat(_key + "_" + g3stKey, _g3st);
                }
            }
        }
        private float _g2st;
        public float g2st
        {
            get { return _g2st; }
            set
            {
                if (_g2st != value)
                {
                    _g2st = value;
                    GDEDataManager.SetFloat(_key + "_" + g2stKey, _g2st);
                }
            }
        }
        private float _g1st;
        public float g1st
        {
            get { return _g1st; }
            set
            {
                if (_g1st != value)
                {
                    _g1st = value;
                    GDEDataManager.SetFloat(_key + "_" + g1stKey, _g1st);
                }
            }
        }

        /// <summary>
        /// With an empty key, setters used before any load write keys made of just the underscore
        /// and the field key, such as _hp.
        /// </summary>
        public GDESheet1Data() { _key = string.Empty; }
        public GDESheet1Data(string key) { _key = key; }     

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            // A null dictionary skips straight to stored values, using the current fields as
            // fallbacks.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }

            // Out arguments must be assigned by the callee, so all six fields are overwritten here
            // whether or not their entries exist.
            dict.TryGetBool(isunlcokKey, out _isunlcok);
            dict.TryGetInt(hpKey, out _hp);
            dict.TryGetFloat(TimeKey, out _Time);
            dict.TryGetFloat(g3stKey, out _g3st);
            dict.TryGetFloat(g2stKey, out _g2st);
            dict.TryGetFloat(g1stKey, out _g1st);

            // Stored values are read after the dictionary ones, so their results replace them.
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Every read passes the field's current value as the second argument. That is why running
        /// LoadFromDict first, or not, can change what ends up in each field.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            _isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
            _hp = GDEDataManager.GetInt(_key + "_" + hpKey, _hp);
            _Time = GDEDataManager.GetFloat(_key + "_" + TimeKey, _Time);
            _g3st = GDEDataManager.GetFloat(_key + "_" + g3stKey, _g3st);
            _g2st = GDEDataManager.GetFloat(_key + "_" + g2stKey, _g2st);
            _g1st = GDEDataManager.GetFloat(_key + "_" + g1stKey, _g1st);
        }

        /// <summary>
        /// Re-reads from the dictionary given by Get rather than from the stored key. It assigns
        /// the field directly, so no SetBool runs after the reset.
        /// </summary>
        public void Reset_isunlcok()
        {
            GDEDataManager.ResetToDefault(_key, isunlcokKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(isunlcokKey, out _isunlcok);
        }
        public void Reset_hp()
        {
            GDEDataManager.ResetToDefault(_key, hpKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(hpKey, out _hp);
        }
        public void Reset_Time()
        {
            GDEDataManager.ResetToDefault(_key, TimeKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(TimeKey, out _Time);
        }
        public void Reset_g3st()
        {
            GDEDataManager.ResetToDefault(_key, g3stKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(g3stKey, out _g3st);
        }
        public void Reset_g2st()
        {
            GDEDataManager.ResetToDefault(_key, g2stKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(g2stKey, out _g2st);
        }
        public void Reset_g1st()
        {
            GDEDataManager.ResetToDefault(_key, g1stKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(g1stKey, out _g1st);
        }

        /// <summary>
        /// Covers all six keys, then reloads everything in the same dictionary-then-stored order as
        /// a normal load.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, isunlcokKey);
            GDEDataManager.ResetToDefault(_key, TimeKey);
            GDEDataManager.ResetToDefault(_key, g3stKey);
            GDEDataManager.ResetToDefault(_key, g2stKey);
            GDEDataManager.ResetToDefault(_key, g1stKey);
            GDEDataManager.ResetToDefault(_key, hpKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }
    }
}
