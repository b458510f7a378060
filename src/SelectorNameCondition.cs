/*
 * Filters a selector's results by name. An entry's parent name must contain one of parentKeyWords,
 * its own name must contain no except word, and it must contain at least one expect word. All
 * comparisons upper-case both sides, so case is ignored. The filters run after null entries are
 * cleared, and each loop steps back after a removal.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class SelectorNameCondition : SelectorCondition
{
    public List<string> parentKeyWords = new List<string>();
    public List<string> selfExceptWords = new List<string>();
	public List<string> selfExpectWords = new List<string>();

    public override void Reset ()
    {
        // Unlike the type-specific conditions, this leaves targetTypeName unchanged, so it works
        // on whatever components the selector collects.
        base.Reset ();
    }

    [ContextMenu ("Cull Result")]
    public override void CullResult ()
    {
        if (targetSelector == null) {
            return;
        }
        targetSelector.results.ClearNullItem ();
        if (parentKeyWords.Count > 0) {
			CullObjectByParentName (parentKeyWords);
		}
		for (int i = 0; i < selfExceptWords.Count; i++) {
			CullObjectByExceptSelfName (selfExceptWords [i]);
		}
		if (selfExpectWords.Count > 0) {
			CullObjectByExpectSelfName (selfExpectWords);
		}
    }

    void CullObjectByExceptSelfName (string exceptWord)
    {
        // An empty except word is skipped because it would be contained in every name.
        if (!string.IsNullOrEmpty (exceptWord)) {
            for (int i = 0; i < targetSelector.results.Count; i++) {
                Object target = targetSelector.results [i];
                if (target.name.ToUpper().Contains (exceptWord.ToUpper())) {
                    targetSelector.results.RemoveAt (i);
                    i--;
                }
            }
        }
    }

	void CullObjectByParentName (List<string> parentWords)
	{
        for (int i = 0; i < targetSelector.results.Count; i++) {
            // Entries with no parent are never removed by the parent filter.
            if (targetSelector.results [i].transform.parent != null) {
                bool isNeedCull = true;
                for (int parentIndex = 0; parentIndex < parentWords.Count; parentIndex++) {
                    if (targetSelector.results [i].transform.parent.name.ToUpper().Contains (parentWords [parentIndex].ToUpper())) {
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
	}

    void CullObjectByExpectSelfName (List<string> expectWords)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            bool isNeedCull = true;
            for (int expectIndex = 0; expectIndex < expectWords.Count; expectIndex++) {
                // For example, an object named "Wall_Left" matches the expect word "left", since
                // both sides are upper-cased before Contains.
                if (targetSelector.results [i].name.ToUpper().Contains (expectWords [expectIndex].ToUpper())) { 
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

}
