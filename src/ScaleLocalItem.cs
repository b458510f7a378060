/*
 * Scales its item root so that it reaches targetConnect. The distance to the target divided by
 * unitLength becomes the joint value, which is applied as local scale and passed on to connected
 * items. CaculateUnitLength derives unitLength from the current scale and distance.
 */
using UnityEngine;
using JointItems;

public class ScaleLocalItem : JointItem
{
    public Transform targetConnect;
    public Vector3 targetPointLocalPosition;
    public float unitLength = 1f;

    #region implemented abstract members of JointItem

    public override void Reset()
    {
        base.Reset();
        AutoFindTarget();
    }

    [ContextMenu("AutoFindTarget")]
    void AutoFindTarget()
    {
        // The target is looked up as a child named with a "Target" suffix, then among the
        // siblings.
        targetConnect = transform.FindChild(gameObject.name + "Target");
        if (targetConnect == null && transform.parent != null)
        {
            targetConnect = transform.parent.FindChild(gameObject.name + "Target");
        }
    }

    /// <summary>
    /// Fresh the item.
    /// change shape from current targetConnect
    /// </summary>
    [ContextMenu("FreshItem")]
    public override void FreshItem()
    {
        // A zero value is set to 1 before measuring, because the distance is taken in the root's
        // local space, which a zero scale collapses.
        if (GetCurrentValue() == 0)
        {
            SetCurrentValue(1);
        }
        float distance = GetDistance();
		// A distance of 6 with a unitLength of 2 gives a value of 3.
		SetCurrentValue (distance/unitLength);
    }


    float GetDistance()
    {
        float value = 0;
        targetPointLocalPosition = itemRoot.InverseTransformPoint(targetConnect.position);
        LocalScalePositionToNormalScale(ref targetPointLocalPosition);
        value = targetPointLocalPosition.magnitude;
        return value;
    }


    public override void Init()
    {
        // Unlike MoveLocalItem, this skips base.Init and seeds the value from the local scale.
        actionCurrentValue = itemRoot.localScale;
    }

    public override void SetCurrentValue(float value)
    {
        base.SetCurrentValue(value);
        itemRoot.localScale = actionCurrentValue;
        FreshConnectedItem();
    }

    #endregion
		[ContextMenu("CaculateUnitLength")]
        public void CaculateUnitLength()
        {
			// This reads itemRoot, the same transform that SetCurrentValue scales.
			actionCurrentValue = itemRoot.localScale;
          // Guards the division. A distance of 4 at a value of 2 gives a unitLength of 2.
          if (Mathf.Abs (  GetCurrentValue () )> float.Epsilon) {
            unitLength = GetDistance() / GetCurrentValue();
            }
        }
}
