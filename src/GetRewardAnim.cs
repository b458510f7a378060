using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// A reward icon that pops up, flies to its target and hides after animTime.
/// </summary>
public class GetRewardAnim : MonoBehaviour
{
    public float animTime = 1f;
    public List<Image> icons = new List<Image>();
    public Text infoText;
    Vector3 startPosition;
    bool hasStartPosition;
    int playCount;

    public void SetInfo(Sprite icon, string info)
    {
        if (icon != null)
        {
            for (int i = 0; i < icons.Count; i++)
            {
                icons[i].sprite = icon;
            }
        }
        if (infoText != null)
        {
            infoText.text = info;
        }
    }

    /// <summary>
    /// The callback runs when the animation ends, in unscaled time; a newer play keeps the icon shown.
    /// </summary>
    public void PlayAnim(Transform flyTarget = null, System.Action callback = null)
    {
        if (!hasStartPosition)
        {
            startPosition = transform.position;
            hasStartPosition = true;
        }
        int nowPlay = ++playCount;
        transform.DOKill();
        transform.position = startPosition;
        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
        transform.DOScale(Vector3.one, animTime * 0.3f).SetUpdate(true);
        if (flyTarget != null)
        {
            transform.DOMove(flyTarget.position, animTime).SetUpdate(true);
        }
        DOVirtual.DelayedCall(animTime, () =>
        {
            if (nowPlay == playCount && this != null)
            {
                gameObject.SetActive(false);
            }
            UnlockTypePanel.InvokeAction(callback);
        }, true);
    }
}
