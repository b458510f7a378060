using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

/// <summary>
/// Values that an instance made by an EasyPrefabNode keeps apart from its prefab. GetExData lists
/// them by field name; SetExData writes them back into the fields of the same names.
/// </summary>
public class EasyPrefabExData : MonoBehaviour
{
    public List<EasyPrefabsStringData> exDatas = new List<EasyPrefabsStringData>();

    public virtual void GetExData()
    {
        exDatas.Clear();
    }

    public virtual void SetExData(List<EasyPrefabsStringData> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            FieldInfo field = GetType().GetField(list[i].name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
            {
                field.SetValue(this, ParseValue(list[i].value, field.FieldType));
            }
        }
    }

    protected void RegisterValue<T>(T value, string name)
    {
        exDatas.Add(new EasyPrefabsStringData(name, Convert.ToString(value, CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// The items are kept comma separated, e.g. a list of 1 and 3 is "1,3".
    /// </summary>
    protected void RegisterListValue<T>(List<T> list, string name)
    {
        string[] values = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            values[i] = Convert.ToString(list[i], CultureInfo.InvariantCulture);
        }
        exDatas.Add(new EasyPrefabsStringData(name, string.Join(",", values)));
    }

    static object ParseValue(string value, Type type)
    {
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            IList list = (IList)Activator.CreateInstance(type);
            if (value.Length > 0)
            {
                string[] values = value.Split(',');
                for (int i = 0; i < values.Length; i++)
                {
                    list.Add(ParseValue(values[i], type.GetGenericArguments()[0]));
                }
            }
            return list;
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, value);
        }
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
