/*
 * Switches between garage states. ChangeToState walks every config and sorts buttons into chosen
 * and unchosen lists, and tween ids into show and hide lists, by whether each entry's customType
 * equals the target. It then applies all the lists in one pass. The matching entry's flags decide
 * between animated tweens and direct show/hide, and whether the previous tween state is ignored.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class CustomTypeConfig
{
    public GarageState customType;
    public ThreeStateButton customButton;
    public bool withoutTween;
    public bool ignorePreState;
    public string customPanelTweenId;
    public string customButtonTweenId;
    public string changeDataSoundEffect;
    public string refreshDataMessage;
    public string refreshTempDataMessage;
    public static void ChangeToState(List<CustomTypeConfig> customTypes, GarageState targetCustomType)
    {
        bool withoutTween = false;
        bool ignorePreState = false;
        List<ThreeStateButton> choosedButtons = new List<ThreeStateButton>();
        List<ThreeStateButton> unchooseButtons = new List<ThreeStateButton>();
        List<string> showPanelTweenIds = new List<string>();
        List<string> hidePanelTweenIds = new List<string>();
        for (int i = 0; i < customTypes.Count; i++)
        {
            // If several entries share the target type, ChangeToState takes the flags of the last
            // one, while GetCustomConfig returns the first.
            bool contains = customTypes[i].customType == targetCustomType;
            if (contains)
            {
                withoutTween = customTypes[i].withoutTween;
                ignorePreState = customTypes[i].ignorePreState;
            }
            if (customTypes[i].customButton != null)
            {
                AddToList(ref choosedButtons, ref unchooseButtons, contains, customTypes[i].customButton);
            }

            if (!string.IsNullOrEmpty(customTypes[i].customPanelTweenId))
            {

                AddToList(ref showPanelTweenIds, ref hidePanelTweenIds, contains, customTypes[i].customPanelTweenId);
            }
            //只有不是选择到当前项，才需要隐藏按钮
            if (!contains && !string.IsNullOrEmpty(customTypes[i].customButtonTweenId))
            {
                // contains is always false inside this branch, so a button tween id only ever goes
                // to the hide list, and the chosen entry's button tween is left alone.
                AddToList(ref showPanelTweenIds, ref hidePanelTweenIds, contains, customTypes[i].customButtonTweenId);
            }
        }
        ThreeStateButton.SetChoosed(choosedButtons, true);
        ThreeStateButton.SetChoosed(unchooseButtons, false);
        // If no entry matches, both flags stay false, so the lists are tweened with ignorePreState
        // off.
        if (!withoutTween)
        {
            milaTor.Widget.UITween.ShowTween(showPanelTweenIds, ignorePreState);
            milaTor.Widget.UITween.HideTween(hidePanelTweenIds, ignorePreState);
        }
        else
        {
            milaTor.Widget.UITween.SetTweenTarget(showPanelTweenIds);
            milaTor.Widget.UITween.SetTweenHide(hidePanelTweenIds);
        }
    }
    /// <summary>
    /// Joins the items, each followed by a comma: ["a", "b"] gives "a,b,", and an empty list gives
    /// an empty string.
    /// </summary>
    public static string GetString(List<string> list)
    {
        string result = string.Empty;
        for (int i = 0; i < list.Count; i++)
        {
            result += list[i] + ",";
        }
        return result;
    }
    /// <summary>
    /// Adds item to showList when flag is true, otherwise to hideList.
    /// </summary>
    public static void AddToList<T>(ref List<T> showList, ref List<T> hideList, bool flag, T item)
    {
        List<T> result = flag ? showList : hideList;
        result.Add(item);
    }

    public static CustomTypeConfig GetCustomConfig(List<CustomTypeConfig> customTypes, GarageState targetCustomType)
    {
        for (int i = 0; i < customTypes.Count; i++)
        {
            var flag = customTypes[i].customType == targetCustomType;
            if (flag)
            {
                return customTypes[i];
            }
        }

        return null;
    }

}
