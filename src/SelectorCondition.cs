using UnityEngine;

/// <summary>
/// A filter that narrows the results of the Selector on the same object; each kind culls by its own
/// test.
/// </summary>
[RequireComponent(typeof(Selector))]
public class SelectorCondition : MonoBehaviour
{
    public Selector targetSelector;

    public virtual void Reset()
    {
        targetSelector = GetComponent<Selector>();
    }

    public virtual void CullResult()
    {
    }
}
