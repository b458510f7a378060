using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stands in a level for a prefab under Resources (assetPath): LoadAsset creates it here, gives it
/// this node's values, then loads the nodes beneath that are still to be created. CleanNodes
/// removes what was created.
/// </summary>
public class EasyPrefabNode : MonoBehaviour
{
    public string assetPath;
    public bool AutoCreat = true;
    public List<EasyPrefabsStringData> exDatas = new List<EasyPrefabsStringData>();
    public GameObject nodeItem;

    void Start()
    {
        if (AutoCreat)
        {
            LoadAsset();
        }
    }

    public void LoadAsset()
    {
        AutoCreat = false;
        if (nodeItem == null && !string.IsNullOrEmpty(assetPath))
        {
            nodeItem = (GameObject)Instantiate(Resources.Load(assetPath), transform.position, transform.rotation);
            nodeItem.transform.parent = transform;
            EasyPrefabExData[] items = nodeItem.GetComponentsInChildren<EasyPrefabExData>(true);
            for (int i = 0; i < items.Length; i++)
            {
                items[i].SetExData(exDatas);
            }
        }
        EasyPrefabNode[] nodes = GetComponentsInChildren<EasyPrefabNode>(true);
        for (int i = 0; i < nodes.Length; i++)
        {
            if (nodes[i] != this && nodes[i].AutoCreat)
            {
                nodes[i].LoadAsset();
            }
        }
    }

    public void CleanNodes()
    {
        EasyPrefabNode[] nodes = GetComponentsInChildren<EasyPrefabNode>(true);
        for (int i = nodes.Length - 1; i >= 0; i--)
        {
            if (nodes[i].nodeItem != null)
            {
                Destroy(nodes[i].nodeItem);
                nodes[i].nodeItem = null;
            }
        }
    }

    /// <summary>
    /// Keeps the values of the created instance as this node's own, for the next LoadAsset.
    /// </summary>
    [ContextMenu("SaveExData")]
    public void SaveExData()
    {
        exDatas.Clear();
        EasyPrefabExData[] items = nodeItem.GetComponentsInChildren<EasyPrefabExData>(true);
        for (int i = 0; i < items.Length; i++)
        {
            items[i].GetExData();
            exDatas.AddRange(items[i].exDatas);
        }
    }
}
