using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Shows a remaining time as "mm:ss", or "h:mm:ss" from an hour up; a past time shows zero.
/// </summary>
public class SpecialOfferTime
{
    public static string GetTimeString(float seconds)
    {
        System.TimeSpan time = System.TimeSpan.FromSeconds(System.Math.Max(0, System.Math.Ceiling(seconds)));
        if (time.TotalHours >= 1)
        {
            return string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
        }
        return string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
    }

    public static void SetTime(Text text, float seconds)
    {
        if (text != null)
        {
            text.text = GetTimeString(seconds);
        }
    }

    public static void SetTime(List<Text> texts, float seconds)
    {
        for (int i = 0; i < texts.Count; i++)
        {
            SetTime(texts[i], seconds);
        }
    }
}
