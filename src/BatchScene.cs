/*
 * Merges the meshes under this object into static batches when it starts and can keep the object
 * across scene loads. An editor context-menu action strips EvolvePrefab components from all its
 * children.
 */
using UnityEngine;

[RequireComponent(typeof(SceneNumber))]
public class BatchScene : MonoBehaviour
{
    public bool dontDestoy=false;
	// Use this for initialization
	void Start ()
    {
        StaticBatchingUtility.Combine(this.gameObject); 
        if(dontDestoy)DontDestroyOnLoad(this.gameObject); 
    }
    [ContextMenu("clear")]
    void ClearPre()
    {
        var ary= this.transform.GetComponentsInChildren<PrefabEvolution.EvolvePrefab>();
        for (int i = 0; i < ary.Length; i++)
        {
            DestroyImmediate(ary[i]);
        }

    }

}
