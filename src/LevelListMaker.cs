using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds a list of copies of a prefab under a parent, tileX by tileY to a page, pages pageDistance
/// apart along x.
/// </summary>
public class LevelListMaker : MonoBehaviour
{
    public GameObject prefab;
    public RectTransform parent;
    public int tileX = 1;
    public int tileY = 1;
    public Vector2 distance = new Vector2(200, 200);
    public float pageDistance = 1280;
    public Vector2 startPosition;

    public List<GameObject> list = new List<GameObject>();

    /// <summary>
    /// Replaces the list with count new items, laid out row by row.
    /// </summary>
    public List<GameObject> MakeList(int count)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Destroy(list[i]);
        }
        list.Clear();
        int pageCount = tileX * tileY;
        for (int i = 0; i < count; i++)
        {
            GameObject item = (GameObject)Instantiate(prefab);
            item.transform.SetParent(parent, false);
            item.SetActive(true);
            int page = i / pageCount;
            int index = i % pageCount;
            item.GetComponent<RectTransform>().anchoredPosition = startPosition
                + new Vector2(page * pageDistance + index % tileX * distance.x, -(index / tileX) * distance.y);
            list.Add(item);
        }
        return list;
    }

    public List<T> MakeList<T>(int count) where T : Component
    {
        List<T> result = new List<T>();
        foreach (GameObject item in MakeList(count))
        {
            result.Add(item.GetComponent<T>());
        }
        return result;
    }
}
