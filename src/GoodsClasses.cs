using UnityEngine;

/// <summary>
/// Holds an item value with related objects. It has no behaviour of its own.
/// </summary>
public class GoodsClasses : MonoBehaviour
{
    public static class ItemType
    {
        public const items box = items.box;
        public const items item = items.item;
    }

    public items item;
    public GameObject[] objs;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
