using UnityEngine;

/// <summary>
/// Holds an item value with related objects. It has no behaviour of its own.
/// </summary>
public class GoodsClasses : MonoBehaviour
{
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
