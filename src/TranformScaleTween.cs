/*
 * Pulses the transform up to scaleTarget and then back to oldScale, each leg lasting tweenTime
 * seconds with the chosen ease. SetUpdate(true) runs the tweens on unscaled time, so they still
 * play when timeScale is zero.
 */
using UnityEngine;
using DG.Tweening;

public class TranformScaleTween : MonoBehaviour {

	public Vector3 scaleTarget = new Vector3 (1.1f, 1.1f, 1.1f);
	public float tweenTime = 0.3f;
	public Ease ease = Ease.OutExpo;

	public Vector3 oldScale = Vector3.one;


	public void DoScale(){
		transform.DOScale (scaleTarget, tweenTime).SetEase (ease).SetUpdate (true).OnComplete (DoScaleOver);
	}

	public void DoScaleOver(){
		transform.DOScale (oldScale, tweenTime).SetEase (ease).SetUpdate (true);
	}
}
