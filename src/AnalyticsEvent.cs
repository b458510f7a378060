using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the components that log what the player looks at, clicks and gets; the events go to the
/// SDK's analytics.
/// </summary>
public class AnalyticsEvent : MonoBehaviour
{
    public string analyticsKeyWord = string.Empty;

    public static void CheckLogEvent(bool flag, System.Action logAction)
    {
        if (flag && logAction != null)
        {
            logAction();
        }
    }

    public static void LogItemShowEvent(string item)
    {
        LogEvent("ItemShow", "item", item);
    }

    public static void LogItemClickEvent(string item)
    {
        LogEvent("ItemClick", "item", item);
    }

    public static void LogItemSuccessEvent(string item)
    {
        LogEvent("ItemSuccess", "item", item);
    }

    public static void LogUnlockItemClickEvent(string keyword, string item, string unlockType)
    {
        LogEvent("UnlockItemClick", "keyword", keyword, "item", item, "unlockType", unlockType);
    }

    public static void LogUnlockItemSuccessEvent(string keyword, string item, string unlockType)
    {
        LogEvent("UnlockItemSuccess", "keyword", keyword, "item", item, "unlockType", unlockType);
    }

    /// <summary>
    /// The pairs are parameter name, value, name, value...
    /// </summary>
    static void LogEvent(string eventName, params string[] pairs)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        for (int i = 0; i + 1 < pairs.Length; i += 2)
        {
            parameters[pairs[i]] = pairs[i + 1];
        }
        SDKManager.Instance().LogEvent(eventName, parameters);
    }
}
