// Stand-in for the Game Data Editor runtime (GameDataEditor.GDEExtensionMethods): typed reads from the store's dictionaries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEExtensionMethods
    {
        static bool TryGet<T>(Dictionary<string, object> dict, string key, Func<object, T> convert, out T value)
        {
            object o;
            if (dict != null && key != null && dict.TryGetValue(key, out o) && o != null)
            {
                value = convert(o);
                return true;
            }
            value = default(T);
            return false;
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            return TryGet(dict, key, o => Convert.ToBoolean(o, CultureInfo.InvariantCulture), out value);
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            return TryGet(dict, key, o => Convert.ToInt32(o, CultureInfo.InvariantCulture), out value);
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            return TryGet(dict, key, o => Convert.ToSingle(o, CultureInfo.InvariantCulture), out value);
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            return TryGet(dict, key, o => Convert.ToString(o, CultureInfo.InvariantCulture), out value);
        }

        public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
        {
            return TryGet(dict, key, o =>
            {
                var c = (Dictionary<string, object>)o;
                float r, g, b, a;
                c.TryGetFloat("r", out r);
                c.TryGetFloat("g", out g);
                c.TryGetFloat("b", out b);
                if (!c.TryGetFloat("a", out a))
                    a = 1f;
                return new Color(r, g, b, a);
            }, out value);
        }

        public static bool TryGetStringList(this Dictionary<string, object> dict, string key, out List<string> value)
        {
            bool found = TryGet(dict, key, o => ((List<object>)o).Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)).ToList(), out value);
            if (!found)
                value = new List<string>();
            return found;
        }

        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
        {
            Dictionary<string, object> data;
            if (!TryGet(dict, key, o => o as Dictionary<string, object>, out data) || data == null)
            {
                value = null;
                return false;
            }
            value = new T();
            value.LoadFromDict(key, data);
            return true;
        }

        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
        {
            List<string> keys;
            bool found = dict.TryGetStringList(key, out keys);
            value = new List<T>();
            foreach (var customKey in keys)
            {
                T item;
                if (GDEDataManager.DataDictionary.TryGetCustom(customKey, out item))
                    value.Add(item);
            }
            return found;
        }

        static bool TryGetAsset<T>(Dictionary<string, object> dict, string key, out T value) where T : UnityEngine.Object
        {
            string path;
            value = dict.TryGetString(key, out path) && !string.IsNullOrEmpty(path) ? Resources.Load<T>(path) : null;
            return value != null;
        }

        public static bool TryGetGameObject(this Dictionary<string, object> dict, string key, out GameObject value) { return TryGetAsset(dict, key, out value); }
        public static bool TryGetTexture2D(this Dictionary<string, object> dict, string key, out Texture2D value) { return TryGetAsset(dict, key, out value); }
        public static bool TryGetMaterial(this Dictionary<string, object> dict, string key, out Material value) { return TryGetAsset(dict, key, out value); }
        public static bool TryGetAudioClip(this Dictionary<string, object> dict, string key, out AudioClip value) { return TryGetAsset(dict, key, out value); }
    }
}
