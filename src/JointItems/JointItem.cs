/*
 * A base class for a movable joint that tracks one float on the chosen axis of actionCurrentValue
 * and moves it toward targetValue over time. SetTargetValue, SetPercentValue and
 * SetActionDirection set the target and direction; UpdateAction, run from Update or FixedUpdate
 * according to updateType, advances by actionSpeed times the frame time and stops at the target or
 * at a limit. Every write goes through SetCurrentValue, which subclasses can override to move
 * itemRoot. FreshItem cascades the refresh to connectedItems.
 */
using UnityEngine;
using System.Collections.Generic;

namespace JointItems
{
    /// <summary>
    /// One movable joint: a single float value on actionAxis of actionCurrentValue, kept within
    /// actionLimit and moved toward targetValue at actionSpeed per second.
    /// </summary>
    public abstract class JointItem : MonoBehaviour
    {
        public Transform itemRoot;
        public VectorAxis.Axis actionAxis = VectorAxis.Axis.Y;
        public UpdateType updateType = UpdateType.Normal;
        public Vector2 actionLimit = new Vector2(0, 1);
        /// <summary>
        /// Only the actionAxis component is read or moved here; the other two keep what Init read.
        /// </summary>
        public Vector3 actionCurrentValue;
        public float targetValue;
        public float actionSpeed = 1;
        /// <summary>
        /// Holds -1, 0 or +1; 0 means idle.
        /// </summary>
        public int actionDirection;
        public List<JointItem> connectedItems = new List<JointItem>();

        public float Length
        {
            get
            {
                return actionLimit.y - actionLimit.x;
            }
        }

        /// <summary>
        /// Unity calls Reset when the component is added in the editor, so itemRoot defaults to
        /// this transform.
        /// </summary>
        public virtual void Reset()
        {
            itemRoot = transform;
        }

        void Awake()
        {
            // Fills an empty root before Init reads it in Start.
            if (itemRoot == null)
            {
                itemRoot = transform;
            }
        }

        void Start()
        {
            Init();
        }

        /// <summary>
        /// Seeds the value from the local rotation, wrapped to -180..180 so limits such as -30..60
        /// read the pose as it is.
        /// </summary>
        public virtual void Init()
        {
            Vector3 angles = itemRoot.localEulerAngles;
            // DeltaAngle maps 0..360 to -180..180: a stored 350 becomes -10.
            actionCurrentValue = new Vector3(Mathf.DeltaAngle(0, angles.x), Mathf.DeltaAngle(0, angles.y), Mathf.DeltaAngle(0, angles.z));
        }

        public virtual void FreshItem()
        {
            FreshConnectedItem();
        }

        public void FreshConnectedItem()
        {
            // Null entries are skipped, so a removed item does not stop the cascade.
            for (int a = 0; a < connectedItems.Count; a++)
            {
                if (connectedItems[a] != null)
                {
                    connectedItems[a].FreshItem();
                }
            }
        }

        public float GetCurrentValue()
        {
            return VectorAxis.GetValue(actionCurrentValue, actionAxis);
        }

        public virtual void SetCurrentValue(float value)
        {
            VectorAxis.SetValue(ref actionCurrentValue, actionAxis, value);
        }

        public float GetPercentValue()
        {
            // A zero-length range returns 0 instead of dividing by zero.
            if (Length == 0)
            {
                return 0;
            }
            // With limits -30..60 and a value of 15, the result is 45 / 90 = 0.5.
            return (GetCurrentValue() - actionLimit.x) / Length;
        }

        public void SetPercentValue(float percent, bool immediately)
        {
            // The percent is not clamped here: 1.5 on limits 0..1 targets 1.5, and the move stops
            // at 1 through the limit check.
            SetTargetValue(actionLimit.x + Length * percent, immediately);
        }

        public virtual void SetTargetValue(float value, bool immediatelyFlag = false)
        {
            targetValue = value;
            if (immediatelyFlag)
            {
                // An immediate set cancels any motion in progress and clamps the value into the
                // limits.
                actionDirection = 0;
                CheckEndActionFlag(ref value, actionLimit.x, actionLimit.y);
                SetCurrentValue(value);
            }
            else
            {
                // Math.Sign of 0 gives 0, so a target equal to the current value starts no motion.
                actionDirection = System.Math.Sign(value - GetCurrentValue());
            }
        }

        /// <summary>
        /// Direction 0 stops the item; otherwise it moves toward newTargetValue until it gets there
        /// or meets a limit.
        /// </summary>
        public virtual void SetActionDirection(int targetDirection, float newTargetValue)
        {
            targetValue = newTargetValue;
            actionDirection = targetDirection;
        }

        /// <summary>
        /// Clamps value into the limits; true when a limit was passed.
        /// </summary>
        public virtual bool CheckEndActionFlag(ref float value, float LowLimit, float highLimit)
        {
            if (value < LowLimit)
            {
                value = LowLimit;
                return true;
            }
            if (value > highLimit)
            {
                value = highLimit;
                return true;
            }
            return false;
        }

        public bool InActionState()
        {
            // A speed of 0 or less keeps the item idle even with a direction set.
            return actionDirection != 0 && actionSpeed > 0;
        }

        /// <summary>
        /// Speed that sweeps the whole range in time seconds.
        /// </summary>
        public void RecaculateActionSpeed(float time)
        {
            if (time > 0)
            {
                // Abs keeps the speed positive when the limits are reversed; sweeping 90 over 2
                // seconds gives 45 per second. A time of 0 or less leaves the speed unchanged.
                actionSpeed = Mathf.Abs(Length) / time;
            }
        }

        public void LocalScalePositionToNormalScale(ref Vector3 position)
        {
            // Multiplies component-wise by the world scale, e.g. (1,2,0) at scale (2,2,2) gives
            // (2,4,0).
            position = Vector3.Scale(position, itemRoot.lossyScale);
        }

        void Update()
        {
            // Fixed is handled in FixedUpdate, so exactly one of the two loops drives the item.
            if (updateType == UpdateType.Normal)
            {
                UpdateAction(Time.deltaTime);
            }
            else if (updateType == UpdateType.IgnoreTimeScale)
            {
                UpdateAction(Time.unscaledDeltaTime);
            }
        }

        void FixedUpdate()
        {
            if (updateType == UpdateType.Fixed)
            {
                UpdateAction(Time.fixedDeltaTime);
            }
        }

        void UpdateAction(float deltaTime)
        {
            if (!InActionState())
            {
                return;
            }
            // Example: value 10, direction +1, speed 45 and delta 0.1 give 14.5.
            float value = GetCurrentValue() + actionDirection * actionSpeed * deltaTime;
            bool endFlag = false;
            // A step that overshoots snaps to the target and ends the move.
            if ((actionDirection > 0 && value >= targetValue) || (actionDirection < 0 && value <= targetValue))
            {
                value = targetValue;
                endFlag = true;
            }
            // Passing a limit also ends the move, even when the target lies beyond it.
            if (CheckEndActionFlag(ref value, actionLimit.x, actionLimit.y))
            {
                endFlag = true;
            }
            SetCurrentValue(value);
            if (endFlag)
            {
                // Direction is set to 0 only after the final value has been stored.
                actionDirection = 0;
            }
        }
    }
}
