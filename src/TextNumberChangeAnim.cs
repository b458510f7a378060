/*
 * Counts a UI Text from one integer to another over a set time, prefixed with headStr, then calls
 * an optional callback. The overload without a start value parses the Text's current content, and
 * the coroutine runs on the Text itself.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class TextNumberChangeAnim : MonoBehaviour
{
	public TextNumberChangeAnim ()
	{
	}

	public static void ChangeNumber (Text text, int targetNumber, float changeTime = 1, string headStr = "", Action callback = null)
	{
		// int.Parse throws if the text holds anything other than a plain integer.
		int nowNumber = int.Parse (text.text);
		ChangeNumber (text, nowNumber, targetNumber, changeTime, headStr, callback);
	}

	public static void ChangeNumber (Text text, int oldNumber, int targetNumber, float changeTime = 2, string headStr = "", Action callback = null)
	{
		text.text = headStr + (oldNumber.ToString ());
		text.StartCoroutine (DoAnim (text, oldNumber, targetNumber, changeTime, headStr, callback));
	}

	public static IEnumerator  DoAnim (Text numberText, int from, int to, float time = 2, string headStr = "", Action callback = null)
	{
		float timer = 0;
		while (timer <= time) {
			if (TimeManager.scale == 0) {
				timer += Time.unscaledDeltaTime;
			} else {
				timer += Time.deltaTime;
			}

			// From 0 to 100 over 2 seconds, at timer 0.5 the text shows 25.
			numberText.text = headStr + ((int)(from + (timer / time) * (to - from))).ToString ();
            yield return null;
		}
		numberText.text = headStr + to.ToString ();
		if (callback != null) {
			callback ();
			callback = null;
		}
	}
}
