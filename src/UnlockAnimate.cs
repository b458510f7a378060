/*
 * Plays a bounce on up to two transforms. Start records their scales, and shake drops each one to
 * half size and tweens it back with an elastic ease, starting the second one 0.1 seconds before
 * the first.
 */
using UnityEngine;
using DG.Tweening;
using milaTor.Widget;

public class UnlockAnimate : MonoBehaviour
{
    public Transform[] list;
    Vector3 s1;
    Vector3 s2;
    public UITweenList tweenList;

    // Use this for initialization
    void Start()
    {
        // These length checks let the list hold zero, one or more entries; entries past the second
        // are ignored.
        if (list.Length > 0)
        {
            s1 = list[0].transform.localScale;
        }
        if (list.Length > 1)
        {
            s2 = list[1].transform.localScale;
        }
    }

    public void shake()
    {
        if(tweenList != null)
        {
            tweenList.ShowTweens();
        }
        Invoke("Play2", 0f);
        Invoke("Play1", 0.1f);
    }

    private void Play1()
    {
        if (list.Length > 0)
        {
            list[0].transform.localScale = s1 * 0.5f;
            list[0].DOScale(s1, 0.5f).SetEase(Ease.OutElastic);
        }
    }

    private void Play2()
    {
        if (list.Length > 1)
        {
            list[1].transform.localScale = s2 * 0.5f;
            list[1].DOScale(s2, 0.5f).SetEase(Ease.OutElastic);
        }
    }

}
