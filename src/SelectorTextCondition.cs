/*
 * Filters UI Text components in the selector's results by font and by FontStyle. An except list
 * removes matching entries, and an expect list keeps only entries that match at least one value.
 * CullResult clears nulls and then filters fonts before styles. Each loop steps back after
 * RemoveAt so that the shifted element is still checked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ExtensityMethodLibrary;


public class SelectorTextCondition : SelectorCondition
{
    public List< Font> exceptFonts = new List< Font>();
    public List< Font> expectFonts = new List< Font>();
    public List< FontStyle> exceptFontsStyle = new List< FontStyle>();
    public List< FontStyle> expectFontsStyle = new List< FontStyle>();

    public override void Reset ()
    {
        base.Reset ();
        // Makes the selector collect Text components, which the casts below expect.
        targetSelector.targetTypeName = "Text";
    }

    [ContextMenu ("Cull Result")]
    public override void CullResult ()
    {
        if (targetSelector == null) {
            return;
        }
        targetSelector.results.ClearNullItem ();
        for (int i = 0; i < exceptFonts.Count; i++) {
            CullObjectByExceptFont (exceptFonts [i]);
        }
        if (expectFonts.Count > 0) {
            CullObjectByExpectFont (expectFonts);
        }
        for (int i = 0; i < exceptFontsStyle.Count; i++) {
            CullObjectByExceptFontStyle (exceptFontsStyle [i]);
        }
        if (expectFontsStyle.Count > 0) {
            CullObjectByExpectFontStyle (expectFontsStyle);
        }
    }

    void CullObjectByExceptFont (Font exceptFont)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Text targetText = targetSelector.results [i] as Text;
            // Fonts are compared by asset reference.
            if (targetText.font == exceptFont) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    void CullObjectByExpectFont (List< Font> expectFontList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Text targetText = targetSelector.results [i] as Text;
            bool isNeedCull = true;
            for (int expectIndex = 0; expectIndex < expectFontList.Count; expectIndex++) {
                if (targetText.font == expectFontList [expectIndex]) {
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

    void CullObjectByExceptFontStyle (FontStyle exceptFontStyle)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Text targetText = targetSelector.results [i] as Text;
            // FontStyle values are compared exactly, so excluding Bold does not remove
            // BoldAndItalic text.
            if (targetText.fontStyle == exceptFontStyle) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    void CullObjectByExpectFontStyle (List< FontStyle> expectFontStyleList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            // Entries that are not Text are kept by this filter; they are passed over rather than
            // removed.
            if (targetSelector.results [i] == null || !(targetSelector.results [i] is Text)) {
                continue;
            }
            Text targetText = targetSelector.results [i] as Text;
            bool isNeedCull = true;
            for (int expectIndex = 0; expectIndex < expectFontStyleList.Count; expectIndex++) {
                if (targetText.fontStyle == expectFontStyleList [expectIndex]) {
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
