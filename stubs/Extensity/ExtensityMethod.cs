// Stand-in for Extensity (ExtensityMethodLibrary.ExtensityMethod): the list, enum and layer helpers src calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ExtensityMethodLibrary
{
    public static class ExtensityMethod
    {
        public static void ClearNullItem<T>(ref List<T> list) where T : UnityEngine.Object => list.ClearNullItem();

        public static void ClearNullItem<T>(this List<T> list) where T : UnityEngine.Object => list.RemoveAll(item => item == null);

        public static T ParseEumn<T>(this string value) where T : struct => (T)Enum.Parse(typeof(T), value);

        public static bool IsInLayerMask(this GameObject gameObject, LayerMask mask) => (mask.value & (1 << gameObject.layer)) != 0;
    }
}
