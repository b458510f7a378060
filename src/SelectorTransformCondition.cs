/*
 * Removes selector results whose local position, Euler rotation or scale on one axis fails a
 * comparison with targetValue. Each axis runs from its own context-menu entry, and every entry
 * uses CompareFloat with the shared flag. Flag 0 keeps exact matches, 1 keeps larger values and -1
 * keeps smaller ones; any other flag fails every test, so every entry is removed. Each loop steps
 * its index back after a removal.
 */
using UnityEngine;
using ExtensityMethodLibrary;

public class SelectorTransformCondition : SelectorCondition
{

    /// <summary>
    /// The value every axis test compares against.
    /// </summary>
    public float targetValue;
    /// <summary>
    /// Picks the comparison in CompareFloat: 0 is equal, 1 is greater, -1 is less.
    /// </summary>
    public int flag;

    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
    }


    [ContextMenu("CullTranformLocalPositionX")]
    public void CullTranformLocalPositionX(){
        for (int i = 0; i < targetSelector.results.Count; i++) {
            // Compares against the position relative to the parent. For example, with flag 1 and
            // targetValue 0, an entry at x -2 is removed and one at x 3 is kept.
            if (!CompareFloat (targetSelector.results [i].transform.localPosition.x, targetValue, flag)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalPositionY")]
    public void CullTranformLocalPositionY(){
        for (int i = 0; i < targetSelector.results.Count; i++) {
            if (!CompareFloat (targetSelector.results [i].transform.localPosition.y, targetValue, flag)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalPositionZ")]
    public void CullTranformLocalPositionZ(){
        for (int i = 0; i < targetSelector.results.Count; i++) {
            if (!CompareFloat (targetSelector.results [i].transform.localPosition.z, targetValue, flag)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
    /// <summary>
    /// Euler angles come back in 0..360, so -90 is reported as 270.
    /// </summary>
    [ContextMenu("CullTranformLocalRotationX")]
    public void CullTranformLocalRotationX(){
        for (int i = 0; i < targetSelector.results.Count; i++) {
            // The angles are derived from the rotation, so an exact test with flag 0 may miss a
            // value that is reported as something like 269.9999 instead of 270.
            if (!CompareFloat (targetSelector.results [i].transform.localEulerAngles.x, targetValue, flag)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalRotationY")]
    public void CullTranformLocalRotationY(){
        for (int i = 0; i < targetSelector.results.Count; i++) {
            if (!CompareFloat (targetSelector.results [i].transform.localEulerAngles.y, targetValue, flag)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalRotationZ")]
    public void CullTranformLocalRotationZ(){
        for (int i = 0; i < targetSelector.results.Count; i++) {
            if (!CompareFloat (targetSelector.results [i].transform.localEulerAngles.z, targetValue, flag)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalScaleX")]
    public void CullTranformLocalScaleX(){
        for (int i = 0; i < targetSelector.results.Count; i++) {
            // Reads localScale, which is relative to the parent, not the world-space scale.
            if (!CompareFloat (targetSelector.results [i].transform.localScale.x, targetValue, flag)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalScaleY")]
    public void CullTranformLocalScaleY(){
        for (int i = 0; i < targetSelector.results.Count; i++) {
            if (!CompareFloat (targetSelector.results [i].transform.localScale.y, targetValue, flag)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalScaleZ")]
    public void CullTranformLocalScaleZ(){
        for (int i = 0; i < targetSelector.results.Count; i++) {
            if (!CompareFloat (targetSelector.results [i].transform.localScale.z, targetValue, flag)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    public  bool CompareFloat(float a, float b, int flag)
    {
        bool state = false;
        if (flag == 0) {
            // Exact float equality with no tolerance. For example, 0.1f + 0.2f does not equal 0.3f
            // here.
            if (a == b) {
                state = true;
            }

        } else if (flag == 1) {
            if (a > b) {
                state = true;
            }
        } else if (flag == -1) {
            if (a < b) {
                state = true;
            }
        }
        return state;
    }
}
