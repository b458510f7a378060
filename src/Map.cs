/*
 * A road map piece. Awake caches its child renderers, then statically batches the object 0.1 s
 * later. ChooseRotateRandom loads the direction table from the 0Road or 90Road prefab in
 * Resources. It finds the entry for the incoming direction, picks one of that entry's outcomes at
 * random, and turns the piece to match, storing the outgoing direction in outMapVec.
 */
using UnityEngine;

public class Map : MonoBehaviour {

    public bool easy;
    public bool medium;
    public bool hard;

    Renderer[] list;
    public MapData[] mapDatas;

    public bool is90;

    public Vector2 outMapVec;

    void Awake()
    {
        list = transform.GetComponentsInChildren<Renderer>();
        // Batching is delayed by 0.1 s instead of running in Awake.
        Invoke("BatchObj", 0.1f);
    }

    void Start () {
    }

    void BatchObj()
    {
        // After static batching, the child objects should no longer be moved.
        StaticBatchingUtility.Combine(gameObject);
    }

    /// <summary>
    /// Turns off every renderer cached in Awake.
    /// </summary>
    void SetDisVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
           list[i].enabled = false;           
        }
    }

    public void ChooseRotateRandom(Vector2 mapVec)
    {
        if (!is90)
        {
            // Each call replaces this piece's own table with the prefab's.
            mapDatas = Resources.Load<GameObject>("RoadMapData/0Road").GetComponent<Map>().mapDatas;
        }
        else
        {
            mapDatas = Resources.Load<GameObject>("RoadMapData/90Road").GetComponent<Map>().mapDatas;
        }

        for (int i = 0; i < mapDatas.Length; i++)
        {
            if (mapDatas[i].inMap == mapVec)
            {
                // The integer Random.Range excludes its upper bound. outMap and outRotate share
                // this index, so they must have the same non-zero length.
                var ran = Random.Range(0, mapDatas[i].outMap.Length);

                transform.eulerAngles = new Vector3(0, mapDatas[i].outRotate[ran],
                    0);
                outMapVec=  mapDatas[i].outMap[ran];


                // Only the first matching entry is used. With no match, the rotation and outMapVec
                // stay as they were.
                return;
            }
        }
    }

    void SetVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = true;
        }
    }
}

/// <summary>
/// One row of the direction table, pairing an incoming direction with parallel arrays of rotations
/// and outgoing directions.
/// </summary>
[System.Serializable]
public class MapData
{
    public Vector2 inMap;
    public float[] outRotate;
    public Vector2[] outMap;
}
