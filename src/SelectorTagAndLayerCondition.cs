/*
 * Filters a selector's results by tag and by layer. An except tag removes entries whose tag
 * contains it, and expect tags keep only entries whose tag contains at least one of them. An
 * except mask removes objects in its layers, and an expect mask keeps only objects in its layers.
 * CullResult clears nulls and then applies tags before layers.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class SelectorTagAndLayerCondition : SelectorCondition
{
    public LayerMask exceptLayers;
    public LayerMask expectLayers;
    public List<string> exceptTags = new List<string>();
    public List<string> expectTags = new List<string>();


    public override void Reset ()
    {
        base.Reset ();
    }

    [ContextMenu ("Cull Result")]
    public override void CullResult ()
    {
        if (targetSelector == null) {
            return;
        }
        targetSelector.results.ClearNullItem ();
        for (int i = 0; i < exceptTags.Count; i++) {
            CullObjectByExceptTag (exceptTags [i]);
        }
        if (expectTags.Count > 0) {
            CullObjectByExpectTag (expectTags);
        }
        // A mask value of 0 selects no layers, so that layer filter is skipped.
        if (exceptLayers.value != 0) {
            CullObjectByExceptLayer (exceptLayers);
        }
        if (expectLayers.value != 0) {
            CullObjectByExpectLayer (expectLayers);
        }
    }

    void CullObjectByExceptTag (string exceptTag)
    {
        // An empty tag is skipped because every tag contains the empty string.
        if (!string.IsNullOrEmpty (exceptTag)) {
            for (int i = 0; i < targetSelector.results.Count; i++) {
                Component target = targetSelector.results [i];
                // This is a case-sensitive substring test, so the except tag "Enemy" also removes
                // objects tagged "EnemyBoss".
                if (target.tag.Contains (exceptTag)) {
                    targetSelector.results.RemoveAt (i);
                    i--;
                }
            }
        }
    }

    void CullObjectByExpectTag (List< string> expectTags)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            bool isNeedCull = true;
            for (int expectIndex = 0; expectIndex < expectTags.Count; expectIndex++) {
                // An entry is kept as soon as its tag contains any one of the expect tags.
                if (targetSelector.results [i].tag.Contains (expectTags [expectIndex])) { 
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

    void CullObjectByExceptLayer (LayerMask exceptLayer)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            if (targetSelector.results [i].gameObject.IsInLayerMask (exceptLayer)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    void CullObjectByExpectLayer (LayerMask expectLayer)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            if (!targetSelector.results [i].gameObject.IsInLayerMask (expectLayer)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
}
