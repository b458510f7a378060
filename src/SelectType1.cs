using UnityEngine;

/// <summary>
/// A pager whose content slides to the page nowPage, pageDistance apart along x.
/// </summary>
public class SelectType1 : PageSelect
{
    public RectTransform content;
    public float pageDistance = 1280;
    public float moveSpeed = 5;
    private Vector2 startPosition;

    void Awake()
    {
        startPosition = content.anchoredPosition;
    }

    void Update()
    {
        Vector2 target = startPosition + new Vector2(-nowPage * pageDistance, 0);
        content.anchoredPosition = Vector2.Lerp(content.anchoredPosition, target, moveSpeed * Time.deltaTime);
    }
}
