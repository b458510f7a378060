/*
 * Draws a value over its full value as text and as an image fill, for one displayer or for each in
 * a list. Setting the full value refills each displayer with the value it already holds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a value against its full value as "value/full" text and as an image fill.
/// </summary>
public class PropertyDisplayer : MonoBehaviour
{
    public Text valueText;
    public Image fillImage;
    public int fullValue = 1;
    public int value;

    public static void SetFullValue(List<PropertyDisplayer> displayers, int fullValue)
    {
        for (int i = 0; i < displayers.Count; i++)
        {
            displayers[i].fullValue = fullValue;
            displayers[i].Fill(displayers[i].value);
        }
    }

    public static void Fill(List<PropertyDisplayer> displayers, int value)
    {
        for (int i = 0; i < displayers.Count; i++)
        {
            displayers[i].Fill(value);
        }
    }

    public void Fill(int value)
    {
        this.value = value;
        if (valueText != null)
        {
            valueText.text = value + "/" + fullValue;
        }
        if (fillImage != null)
        {
            // A full value of 0 or less gives an empty fill rather than a division by zero; 3 of 4
            // fills 0.75.
            fillImage.fillAmount = fullValue > 0 ? (float)value / fullValue : 0f;
        }
    }
}
