using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Static helpers over the data store. The manager is initialized on first use.
/// </summary>
public static class GDEDataExtensions
{
    #region Manager methods

    /// <summary>
    /// This flag is cleared after the first attempt even if Init fails, so initialization is tried
    /// only once.
    /// </summary>
    static bool initDataFlag = true;
    public static void InitGDEDataManager()
    {
        if (initDataFlag)
        {
            if (!GDEDataManager.Init("gde_data", false))
            {
                Debug.LogError("Error initializing!");
            }

            initDataFlag = false;
        }
    }

    public static Dictionary<string, object> GetDataDictionary()
    {
        InitGDEDataManager();
        return GDEDataManager.DataDictionary;
    }

    /// <summary>
    /// Gets the custom item of target type and key
    /// </summary>
    /// <returns>The custom.</returns>
    /// <param name="value">Value.</param>
    /// <param name="key">Key.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static bool TryGetCustom<T>(string key, out T value) where T : IGDEData, new()
    {
        var dataDictionary = GetDataDictionary();
        return dataDictionary.TryGetCustom(key, out value);   
    }
    public static T TryGetCustom<T>(this string key) where T : IGDEData, new()
    {
        // The overloads that return T give null when nothing matches.
        T value = null;
        if (GetDataDictionary().TryGetCustom(key,out value)) return value; else return null; 
    }

    /// <summary>
    /// Gets the custom item of target type and key
    /// </summary>
    /// <param name="dataList">Data list.</param>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static bool TryGetCustom<T>(List<T> dataList, string key, out T value) where T : IGDEData, new()
    {
        // Reports found only when an element with a matching key exists.
        value = TryGetCustom<T>(dataList, key);
        return value != null ? true : false;
    }
    public static T TryGetCustom<T>(List<T> dataList, string key) where T : IGDEData, new()
    {
        int index = GetElementIndex(dataList, key);
        return index != -1 ? dataList[index] : null;
    }

    //Get Data List methods.
    /// <summary>
    /// Gets the data list of target type, you can get the type with the given data schema file generate class
    /// </summary>
    /// <returns>The data list.</returns>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static List<T> GetDataList<T>() where T : IGDEData, new()
    {
        var typeSchemaStr = typeof(T).ToString();
        // This strips the namespace and the three-letter prefix: "GameDataEditor.GDEUserDataData"
        // becomes "UserDataData" here, then "UserData" after the next line. T's class name must
        // therefore follow the GDE<schema>Data pattern.
        typeSchemaStr = typeSchemaStr.Substring(Mathf.Clamp(typeSchemaStr.LastIndexOf(".") + 1, 0, typeSchemaStr.Length - 1) + 3);
        typeSchemaStr = typeSchemaStr.Substring(0, typeSchemaStr.Length - 4);

        var keys = GetKeysList(typeSchemaStr);
        return GetDataList<T>(keys);
    }

    /// <summary>
    /// Gets the data list of target schema name 
    /// </summary>
    /// <returns>The data list.</returns>
    /// <param name="schema">Schema.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static List<T> GetDataList<T>(string schema) where T : IGDEData, new()
    {
        List<string> keys = GetKeysList(schema);
        return GetDataList<T>(keys);
    }

    /// <summary>
    /// Gets the data list with the target data key list.
    /// </summary>
    /// <returns>The data list.</returns>
    /// <param name="dataKeys">Data keys.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static List<T> GetDataList<T>(List<string> dataKeys) where T : IGDEData, new()
    {
        List<T> dataList = new List<T>();

        // Keys with no record are skipped, so the result can be shorter than dataKeys. Order is
        // kept.
        for (int i = 0; i < dataKeys.Count; i++)
        {
            T value = TryGetCustom<T>(dataKeys[i]);
            if (value != null)
            {
                dataList.Add(value);
            }
        }
        return dataList;
    }

    //Get Key List methods
    /// <summary>
    /// Gets the keys list of target type
    /// </summary>
    /// <returns>The keys list.</returns>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static List<string> GetKeysList<T>() where T : IGDEData
    {
        var typeSchemaStr = typeof(T).ToString();
        // Uses the same name stripping as GetDataList<T>(), e.g. GDEUserDataData gives schema
        // "UserData".
        typeSchemaStr = typeSchemaStr.Substring(Mathf.Clamp(typeSchemaStr.LastIndexOf(".") + 1, 0, typeSchemaStr.Length - 1) + 3);
        typeSchemaStr = typeSchemaStr.Substring(0, typeSchemaStr.Length - 4);

        return GetKeysList(typeSchemaStr);
    }

    public static List<string> GetKeysList(string schema)
    {
        List<string> dataKeys = null;

        //不调用init会产生bug
        var dic = GetDataDictionary();
        // Relies on the dictionary call above having already initialized the manager.
        GDEDataManager.GetAllDataKeysBySchema(schema, out dataKeys);

        return dataKeys;
    }

    /// <summary>
    /// Gets the keys list with the target data value list.
    /// </summary>
    /// <returns>The keys list.</returns>
    /// <param name="dataValues">Data values.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static List<string> GetKeysList<T>(List<T> dataValues) where T : IGDEData
    {
        var keys = new List<string>();
        for (int i = 0; i < dataValues.Count; i++)
        {
            keys.Add(dataValues[i].Key);
        }
        return keys;
    }

    //Get Element Methods
    /// <summary>
    /// Gets the index of the element in the given data list.
    /// </summary>
    /// <returns>The element index.</returns>
    /// <param name="list">List.</param>
    /// <param name="data">Data.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static int GetElementIndex<T>(this List<T> list, T data) where T : IGDEData, new()
    {
        // Null data, or data without a key, searches for an empty key, which logs an error and
        // returns -1.
        var searchKey = IsNullOrEmpty(data) ? string.Empty : data.Key;
        return GetElementIndex(list, searchKey);
    }

    /// <summary>
    /// Gets the index of the target key in the given Data List.
    /// </summary>
    /// <returns>The element index.</returns>
    /// <param name="list">List.</param>
    /// <param name="targetKey">Target key.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static int GetElementIndex<T>(List<T> list, string targetKey) where T : IGDEData, new()
    {
        int index = -1;
        if (string.IsNullOrEmpty(targetKey))
        {
            Debug.LogError("Data Key is null");
            return index;
        }

        if (!string.IsNullOrEmpty(targetKey))
        {
            // The first match wins, so later elements with a duplicate key are never returned.
            // Each null or keyless element before the match logs an error.
            for (int i = 0; i < list.Count; i++)
            {
                if (!IsNullOrEmpty(list[i]))
                {
                    if (targetKey == list[i].Key)
                    {
                        index = i;
                        break;
                    }
                }
                else if (IsNullOrEmpty(list[i]))
                {
                    Debug.LogError("Error : list[" + i + "] is null!");
                }
            }
        }
        else
        {
            Debug.LogError(string.Format("Error data of {0} is null!", targetKey));
        }
        return index;
    }

    /// <summary>
    /// Determines whether the specified data is null or empty (includes null Key).
    /// </summary>
    /// <returns>true</returns>
    /// <c>false</c>
    /// <param name="value">Value.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static bool IsNullOrEmpty<T>(this T value) where T : IGDEData, new()
    {
        // A record whose Key is null or empty also counts as empty.
        return value == null || string.IsNullOrEmpty(value.Key) ? true : false;
    }

    /// <summary>
    /// Determine whether the specified key exists in the gde data.
    /// </summary>
    /// <returns>The key.</returns>
    /// <param name="key">Key.</param>
    public static bool ExistKey(this string key)
    {
        var temp = GetDataDictionary().ContainsKey(key);

        // Logs an error on a miss, so this suits keys that are expected to exist.
        if(!temp)  Debug.LogError("Null Item Of Target Key:" + key);

        return temp;
    }
    #endregion
}
