/*
 * Treats its value as a length. The limits run from initLength to initLength plus the Length of
 * each connected item, and setting a value passes the resulting percent to every connected item at
 * once. FreshItem reads the current value as the distance from the item root to targetConnect.
 */
using UnityEngine;

namespace JointItems
{
    public class LineItem : JointItem
    {
        public Transform targetConnect;
        public Vector3 targetPointLocalPosition;

        public float initLength;

        [ContextMenu("FreshItem")]
        public override void FreshItem()
        {
            if (targetConnect != null)
            {
                SetCurrentValue(GetDistance());
            }
            else
            {
            }
        }

        [ContextMenu("Init")]
        public override void Init()
        {
            CaculateLineItemLimit();
        }

        [ContextMenu("CaculateLineItemLimit")]
        public void CaculateLineItemLimit()
        {
            // An initLength of 2 with connected lengths of 3 and 1 gives limits of 2 to 6.
            actionLimit.x = initLength;
            actionLimit.y = initLength;
            for (int a = 0; a < connectedItems.Count; a++)
            {
                actionLimit.y += connectedItems[a].Length;
            }
        }

        public override void SetCurrentValue(float value)
        {
            base.SetCurrentValue(value);
            // The percent comes from the value after the base clamp, so every connected item
            // extends by the same fraction.
            float percentValue = GetPercentValue();
            for (int a = 0; a < connectedItems.Count; a++)
            {
                connectedItems[a].SetPercentValue(percentValue, true);
            }
        }

        float GetDistance()
        {
            float value = 0;
            // The target is converted to the root's local space and rescaled by
            // LocalScalePositionToNormalScale before it is measured.
            targetPointLocalPosition = itemRoot.InverseTransformPoint(targetConnect.position);
            LocalScalePositionToNormalScale(ref targetPointLocalPosition);
            value = targetPointLocalPosition.magnitude;

            Debug.Log(gameObject + " Distance " + value);
            return value;
        }
    }

}
