/*
 * Pops this transform up to scaleTarget and back to oldScale when the notification for its token
 * type arrives. Start subscribes to exactly one of three message names chosen by _type, and each
 * handler starts the same grow tween, whose completion tweens back down. SetUpdate(true) makes
 * both tweens ignore Time.timeScale, so they still play while the game is paused.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonScale : MonoBehaviour
{

    public tokenType _type;
    public Vector3 scaleTarget = new Vector3(1.1f, 1.1f, 1.1f);
    public float tweenTime = 0.3f;
    public Ease ease = Ease.OutExpo;
    public Vector3 oldScale = Vector3.one;

    public void Start()
    {
        if (_type == tokenType.cash)
        {
            NotificationCenter.DefaultCenter.AddObserver(this, "DoCashScale");
        }
        else if (_type == tokenType.diamond)
        {
            NotificationCenter.DefaultCenter.AddObserver(this, "DoDiamondScale");

        }
        else
        {
            // key, and any value other than cash or diamond, ends up here.
            NotificationCenter.DefaultCenter.AddObserver(this, "DoKeyScale");
        }
    }

    public void DoCashScale()
    {
        transform.DOScale(scaleTarget, tweenTime).SetEase(ease).SetUpdate(true).OnComplete(DoScaleOver);
    }
    public void DoDiamondScale()
    {
        transform.DOScale(scaleTarget, tweenTime).SetEase(ease).SetUpdate(true).OnComplete(DoScaleOver);
    }

    public void DoKeyScale()
    {
        transform.DOScale(scaleTarget, tweenTime).SetEase(ease).SetUpdate(true).OnComplete(DoScaleOver);
    }

    public void DoScaleOver()
    {
        transform.DOScale(oldScale, tweenTime).SetEase(ease).SetUpdate(true);
    }
    public enum tokenType
    {
        cash,
        key,
        diamond,
    }

}
