/*
 * Exposes two public static string keys, "DevItem" and "custom", for lookups.
 */
using UnityEngine;

namespace GameDataEditor
{
    public class GDE2DListItemKeys
    {
        public static string TwoDList_DevItem = "DevItem";
        public static string TwoDListCustom_custom = "custom";
    }
}
