/*
 * Rotates its item root to the joint value as local Euler angles. When unlimit is set and the
 * limit range is exactly 360, values wrap instead of stopping at the ends, so the item can turn
 * without end. A directional push on a full-circle item turns unlimit on, and an animated target
 * turns it off.
 */
using UnityEngine;

namespace JointItems
{
    public class RotateLocalItem : JointItem
    {
        public bool unlimit;

        public override bool CheckEndActionFlag(ref float value, float LowLimit, float highLimit)
        {
            if (CheckRotationLoop())
            {
                // Limits of −180 to 180 and a value of 200 give Repeat(380, 360) − 180 = −160.
                // Returning false keeps the action running.
                value = Mathf.Repeat(value - actionLimit.x, Length) + actionLimit.x;
                return false;
            }
            return base.CheckEndActionFlag(ref value, LowLimit, highLimit);
        }

        #region implemented abstract members of JointItem

        public override void SetCurrentValue(float value)
        {
            if (CheckRotationLoop())
            {
                value = Mathf.Repeat(value - actionLimit.x, Length) + actionLimit.x;
            }
            base.SetCurrentValue(value);
            itemRoot.localRotation = Quaternion.Euler(actionCurrentValue);
            FreshConnectedItem();
        }

        public override void SetTargetValue(float value, bool immediatelyFlag)
        {
            // An animated target clears unlimit, so the move stops at the target instead of
            // wrapping past it.
            if (!immediatelyFlag)
            {
                unlimit = false;
            }
            base.SetTargetValue(value, immediatelyFlag);
        }

        public override void SetActionDirection(int targetDirection, float newTargetValue)
        {
            // A directional push to a new target on a full circle enables wrapping, for example
            // CraneControl's float.MaxValue targets.
            if (Length == 360 && newTargetValue != targetValue)
            {
                unlimit = true;
            }
            base.SetActionDirection(targetDirection, newTargetValue);
        }

        public bool CheckRotationLoop()
        {
            return unlimit && Length == 360f;
        }

        public void ToggleUnlimit(bool unlimitFlag)
        {
            unlimit = unlimitFlag;
        }

        #endregion
    }
}
