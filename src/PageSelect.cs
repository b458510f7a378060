using UnityEngine;

/// <summary>
/// A pager: nowPage runs from 0 to maxPage - 1.
/// </summary>
public class PageSelect : MonoBehaviour
{
    public int nowPage;
    public int maxPage = 1;
}
