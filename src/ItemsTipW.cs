using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using milaTor.Widget;

/// <summary>
/// Tip window that pops up the icons of the items just got; hiding it raises OnHide.
/// </summary>
public class ItemsTipW : Widget
{
    public List<Image> itemIcons = new List<Image>();
    public float animTime = 1f;
    public UnityEvent OnHide = new UnityEvent();
    System.Action animFinishCallback;
    bool started;

    protected override void Awake()
    {
    }

    protected virtual void Start()
    {
        started = true;
        PlayItemAnim();
    }

    void OnDestroy()
    {
        DestroyWidget();
    }

    /// <summary>
    /// Shows the icon; the callback runs when the item animation ends.
    /// </summary>
    public void ShowItems(Sprite icon, System.Action callback)
    {
        animFinishCallback = callback;
        if (icon != null)
        {
            foreach (Image image in itemIcons)
            {
                image.sprite = icon;
            }
        }
        gameObject.SetActive(true);
        if (started)
        {
            PlayItemAnim();
        }
    }

    public void PlayItemAnim()
    {
        foreach (Image image in itemIcons)
        {
            image.transform.localScale = Vector3.zero;
            image.transform.DOScale(Vector3.one, animTime);
        }
        DOVirtual.DelayedCall(animTime, PlayItemAnimFinish);
    }

    protected virtual void PlayItemAnimFinish()
    {
        System.Action callback = animFinishCallback;
        animFinishCallback = null;
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// A pushed tip is popped off the widget stack; otherwise it is only hidden.
    /// </summary>
    public void Hide()
    {
        OnHide.Invoke();
        if (WidgetManager.HasInstance && WidgetManager.Instance.GetWidget(widgetName) == this)
        {
            WidgetManager.Instance.Pop(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
