/*
 * Animates equaliser bars for an in-car radio with DOTween. StartPlay loops each bar's height
 * between random limits until StopPlay kills the tweens and shrinks them to zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CarInsideRadio : MonoBehaviour
{
	public RectTransform[] bars;


	[ContextMenu("Play")]
	public void StartPlay()
	{
		for (int i = 0; i < bars.Length; i++)
		{
			// Each bar starts at a random height of 0 to 29 (the integer maximum is exclusive)
			// with a fixed width of 15.
			bars[i].sizeDelta = new Vector2(15f, (float)Random.Range(0, 30));
			// Loops forever, yoyoing to a random height of 50 to 112 over 0.3–0.5 seconds, so bars
			// move out of step.
			bars[i].DOSizeDelta(new Vector2(15f, (float)Random.Range(50, 113)), Random.Range(0.3f, 0.5f), false).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
		}
	}

	[ContextMenu("Stop")]
	public void StopPlay()
	{
		for (int i = 0; i < bars.Length; i++)
		{
			// Stops the endless loop first; otherwise the new shrink tween would compete with it.
			bars[i].DOKill(false);
			bars[i].DOSizeDelta(new Vector2(15f, 0f), 0.5f, false);
		}
	}
}
