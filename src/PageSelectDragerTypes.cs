using UnityEngine;

/// <summary>
/// The drag pager of the level select, sized by its element count.
/// </summary>
public class PageSelectDragerTypes : CarButtonDrag
{
    public bool inMoving;
    private Vector2 lastPosition;

    void LateUpdate()
    {
        inMoving = (rectTransfrom.anchoredPosition - lastPosition).sqrMagnitude > 0.01f;
        lastPosition = rectTransfrom.anchoredPosition;
    }

    public void SetMaxPage(int elementCount, int pageElementCount)
    {
        maxPage = Mathf.CeilToInt((float)elementCount / pageElementCount);
        SetAndClampNowPageIndex(nowPage);
    }

    public void SetAndClampNowPageIndex(int index)
    {
        nowPage = Mathf.Clamp(index, 0, maxPage - 1);
    }
}
