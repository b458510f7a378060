// Stand-in for the Game Data Editor runtime (GameDataEditor.GDEDataManager): JSON store from Resources, changes in PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        public const string SchemaKey = "_gdeSchema";

        public static Dictionary<string, object> DataDictionary { get; private set; } = new Dictionary<string, object>();

        public static bool Init(string dataFilePath, bool encrypted = false)
        {
            // An encrypted data file is refused here with an error and false, while the Game Data
            // Editor runtime takes the same flag to load encrypted data.
            if (encrypted)
            {
                Debug.LogError("GDEDataManager: encrypted data is not supported");
                return false;
            }
            var asset = Resources.Load<TextAsset>(dataFilePath);
            if (asset == null)
                return false;
            using (var doc = JsonDocument.Parse(asset.text))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                    return false;
                DataDictionary = (Dictionary<string, object>)FromJson(doc.RootElement);
            }
            return true;
        }

        static object FromJson(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => FromJson(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(FromJson).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = DataDictionary.Where(p => p.Value is Dictionary<string, object> d && d.TryGetValue(SchemaKey, out var s) && (s as string) == schema)
                .Select(p => p.Key).ToList();
            return dataKeys.Count > 0;
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            data = null;
            if (string.IsNullOrEmpty(key) || !DataDictionary.TryGetValue(key, out var o))
                return false;
            data = o as Dictionary<string, object>;
            return data != null;
        }

        public static void ResetToDefault(string itemName, string fieldName)
        {
            PlayerPrefs.DeleteKey(itemName + "_" + fieldName);
        }

        public static bool GetBool(string key, bool defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultVal; }
        public static void SetBool(string key, bool val) { PlayerPrefs.SetInt(key, val ? 1 : 0); }

        public static int GetInt(string key, int defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultVal; }
        public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); }

        public static float GetFloat(string key, float defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : defaultVal; }
        public static void SetFloat(string key, float val) { PlayerPrefs.SetFloat(key, val); }

        public static string GetString(string key, string defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultVal; }
        public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val ?? string.Empty); }

        public static Color GetColor(string key, Color defaultVal)
        {
            if (!PlayerPrefs.HasKey(key))
                return defaultVal;
            var c = PlayerPrefs.GetString(key).Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Color(c[0], c[1], c[2], c[3]);
        }

        public static void SetColor(string key, Color val)
        {
            PlayerPrefs.SetString(key, string.Join(",", new[] { val.r, val.g, val.b, val.a }.Select(f => f.ToString("R", CultureInfo.InvariantCulture))));
        }

        public static List<string> GetStringList(string key, List<string> defaultVal)
        {
            return PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize<List<string>>(PlayerPrefs.GetString(key)) : defaultVal;
        }

        public static void SetStringList(string key, List<string> val)
        {
            PlayerPrefs.SetString(key, JsonSerializer.Serialize(val ?? new List<string>()));
        }

        public static T GetCustom<T>(string key, T defaultVal) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key))
                return defaultVal;
            string customKey = PlayerPrefs.GetString(key);
            if (defaultVal != null && defaultVal.Key == customKey)
                return defaultVal;
            T val;
            DataDictionary.TryGetCustom(customKey, out val);
            return val;
        }

        public static void SetCustom<T>(string key, T val) where T : IGDEData
        {
            PlayerPrefs.SetString(key, val == null ? string.Empty : val.Key);
        }

        public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key))
                return defaultVal;
            var list = new List<T>();
            foreach (var customKey in GetStringList(key, null))
            {
                T val;
                if (DataDictionary.TryGetCustom(customKey, out val))
                    list.Add(val);
            }
            return list;
        }

        public static void SetCustomList<T>(string key, List<T> val) where T : IGDEData
        {
            SetStringList(key, val == null ? null : val.Select(x => x == null ? string.Empty : x.Key).ToList());
        }

        static T GetAsset<T>(string key, T defaultVal) where T : Object
        {
            if (!PlayerPrefs.HasKey(key))
                return defaultVal;
            string path = PlayerPrefs.GetString(key);
            return string.IsNullOrEmpty(path) ? null : Resources.Load<T>(path);
        }

        static void SetAsset(string key, Object val)
        {
            PlayerPrefs.SetString(key, val == null ? string.Empty : val.name);
        }

        public static GameObject GetGameObject(string key, GameObject defaultVal) { return GetAsset(key, defaultVal); }
        public static void SetGameObject(string key, GameObject val) { SetAsset(key, val); }
        public static Texture2D GetTexture2D(string key, Texture2D defaultVal) { return GetAsset(key, defaultVal); }
        public static void SetTexture2D(string key, Texture2D val) { SetAsset(key, val); }
        public static Material GetMaterial(string key, Material defaultVal) { return GetAsset(key, defaultVal); }
        public static void SetMaterial(string key, Material val) { SetAsset(key, val); }
        public static AudioClip GetAudioClip(string key, AudioClip defaultVal) { return GetAsset(key, defaultVal); }
        public static void SetAudioClip(string key, AudioClip val) { SetAsset(key, val); }
    }
}
