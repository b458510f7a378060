/*
 * Keeps its item root aimed at targetConnect, using the root's own up vector, and can add a fixed
 * local rotation. It then copies the final rotation to the target. Init and FreshItem both run
 * this aim before the base refresh.
 */
using UnityEngine;

namespace JointItems
{
    public class TowardSupportItem : JointItem
    {
        public Transform targetConnect;

        public bool rotationAdjust;
        public Vector3 rotationAdjustValue;
        public override void Reset()
        {
            if (transform.parent != null)
            {
                // The target is looked up among the siblings by replacing "Root" with "Target" in
                // this object's name.
                targetConnect = transform.parent.Find(name.Replace("Root", "Target"));
            }
            base.Reset();
        }

        [ContextMenu("FreshItem")]
        public override void FreshItem()
        {
            TowardLookAtForward();
            base.FreshItem();
        }

        /// <summary>
        /// Turns the item root to look at the target.
        /// </summary>
        [ContextMenu("TowardLookAtForward")]
        public void TowardLookAtForward()
        {
            itemRoot.LookAt(targetConnect, itemRoot.up);
            if (rotationAdjust) //旋转
            {
                itemRoot.Rotate(rotationAdjustValue, Space.Self);
            }
            if (targetConnect != null)
            {
                // The target copies the final rotation, including any adjustment.
                targetConnect.rotation = itemRoot.rotation;
            }
        }

        #region implemented abstract members of JointItem

        public override void Init()
        {
            base.Init();

            FreshItem();
        }

        #endregion
    }
}
