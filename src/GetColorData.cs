using UnityEngine;

/// <summary>
/// Turns nowColor into an "r,g,b,255" text with channels scaled to 0–255.
/// </summary>
public class GetColorData : MonoBehaviour {

	public Color nowColor;

	public string colordata;

	[ContextMenu("获取颜色")]
	public void GetColor()
	{
		Color c = nowColor;
		colordata = string.Empty;
		// Casting truncates: a channel of 0.5 gives 127, so (1, 0.5, 0) yields "255,127,0,255".
		var r = (int)(c.r * 255);
		colordata += r + ",";
		var g = (int)(c.g * 255);
		colordata += g + ",";
		var b = (int)(c.b * 255);
		colordata += b + ",";
		// Alpha is always written as 255, whatever nowColor's alpha is.
		colordata += (255);

	}
}
