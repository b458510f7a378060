/*
 * Narrows a selector's results list of MeshFilter components in place, by sub-mesh count, by
 * meshes to exclude or require, and by substrings of the mesh asset name. CullResult first drops
 * null entries and then runs each filter in a fixed order. An except list removes entries that
 * match any one of its values, tested value by value. An expect list keeps an entry only if it
 * matches at least one of its values. Each loop steps its index back after RemoveAt so that the
 * element shifted into that slot is still checked.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class SelectorMeshFilterCondition : SelectorCondition
{
    public bool requireSingleSubMesh = false;
    public bool requireMultiSubMesh = false;
    public List<Mesh> exceptMeshs = new List<Mesh>();
    public List<Mesh> expectMeshs = new List<Mesh>();
    public List<string> selfExceptWords = new List<string>();
    public List<string> selfExpectWords = new List<string>();


    public override void Reset ()
    {
        base.Reset ();
        // Makes the selector collect MeshFilter components; the casts in the filters below depend
        // on this.
        targetSelector.targetTypeName = "MeshFilter";
    }

    [ContextMenu ("Cull Result")]
    public override void CullResult ()
    {
        if (targetSelector == null) {
            return;
        }
        // Nulls are cleared first because every filter reads sharedMesh from each entry.
        targetSelector.results.ClearNullItem ();
        CullSubMeshArrayLength ();

        for (int i = 0; i < exceptMeshs.Count; i++) {
            CullObjectByExceptMesh (exceptMeshs [i]);
        }
        // An empty expect list means no constraint. Without this check, the expect filter would
        // remove every entry.
        if (expectMeshs.Count > 0) {
            CullObjectByExpectMesh (expectMeshs);
        }
        for (int i = 0; i < selfExceptWords.Count; i++) {
            CullObjectByExceptSelfName (selfExceptWords [i]);
        }
        if (selfExpectWords.Count > 0) {
            CullObjectByExpectSelfName (selfExpectWords);
        }
    }

	void CullObjectByExceptMesh (Mesh exceptMesh)
	{
		for (int i = 0; i < targetSelector.results.Count; i++) {
			MeshFilter targetFilter = targetSelector.results [i] as MeshFilter;
			if (targetFilter.sharedMesh == exceptMesh) {
				targetSelector.results.RemoveAt (i);
				i--;
			}
		}
	}

    void CullObjectByExpectMesh (List<Mesh> expectMeshList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            MeshFilter targetFilter = targetSelector.results [i] as MeshFilter;
            bool isNeedCull = true;
            for (int expectIndex = 0; expectIndex < expectMeshList.Count; expectIndex++) {
                if (targetFilter.sharedMesh == expectMeshList [expectIndex]) {
                    isNeedCull = false;
                    break;
                }
            }
            if (isNeedCull) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    void CullObjectByExceptSelfName (string exceptWord)
    {
        // An empty word is skipped because Contains("") is true for every name, so it would remove
        // all entries.
        if (!string.IsNullOrEmpty (exceptWord)) {
            for (int i = 0; i < targetSelector.results.Count; i++) {
                MeshFilter targetFilter = targetSelector.results [i] as MeshFilter;
                // The match is case-sensitive and uses the shared mesh asset's name, not the
                // GameObject's name.
                if (targetFilter.sharedMesh.name.Contains (exceptWord)) {
                    targetSelector.results.RemoveAt (i);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// Keeps an entry if its mesh name contains any one of the words. For example, with words
    /// {"Rock", "Tree"}, "Tree_01" is kept and "Bush_02" is removed.
    /// </summary>
    void CullObjectByExpectSelfName (List<string> expectWords)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            MeshFilter targetFilter = targetSelector.results [i] as MeshFilter;
            bool isNeedCull = true;
            for (int expectIndex = 0; expectIndex < expectWords.Count; expectIndex++) {
                if (targetFilter.sharedMesh.name.Contains (expectWords [expectIndex])) {
                    isNeedCull = false;
                    break;
                }
            }
            if (isNeedCull) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    void CullSubMeshArrayLength ()
    {
        // Both flags set contradict each other, so they are treated as no constraint rather than
        // removing everything.
        if(requireSingleSubMesh && requireMultiSubMesh) {
            return;
        }
        for (int i = 0; i < targetSelector.results.Count; i++) {
            MeshFilter targetFilter = targetSelector.results [i] as MeshFilter;
            if (requireSingleSubMesh && targetFilter.sharedMesh.subMeshCount > 1) {
                targetSelector.results.RemoveAt (i);
                i--;
                // continue goes straight to the next loop step, which comes back to the same
                // index, so the element that shifted in gets both tests.
                continue;
            }
            // subMeshCount <= 1 removes meshes with one sub-mesh and also meshes with none.
            if (requireMultiSubMesh && targetFilter.sharedMesh.subMeshCount <= 1) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
}
