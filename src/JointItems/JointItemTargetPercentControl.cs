/*
 * Moves a group of joint items together by one shared percent value. Items are gathered from this
 * object and its children when the component is reset or from the context menu, then initialized
 * and snapped to targetPercentValue at Start. After that, Update passes each new
 * targetPercentValue, set by a slider or in the Inspector, to every item, either immediately or
 * animated according to immediatelyFlag. Speeds derived from a duration, and push directions, are
 * also passed on to each item.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace JointItems
{
    public class JointItemTargetPercentControl : MonoBehaviour
    {
        public List<JointItem> itemList = new List<JointItem>();

        public float targetPercentValue;
		public float currentPercentValue;
        public bool immediatelyFlag;
        public bool reverseSliderValue;
        public bool ignoreTargetValue;

        /// <summary>
        /// Unity's editor Reset callback, so adding the component fills the list.
        /// </summary>
        void Reset()
        {
            GetJointItems();
        }

        [ContextMenu("GetJointItems")]
        public void GetJointItems()
        {
            itemList.Clear();
            itemList.AddRange(gameObject.GetComponentsInChildren<JointItem>());
        }

        // Use this for initialization
        void Start()
        {
            for (int a = 0; a < itemList.Count; a++)
            {
                if (itemList[a] != null)
                {
                    itemList[a].Init();

                    itemList[a].SetPercentValue(targetPercentValue, true);
                }
            }
        }

        // Update is called once per frame
        void Update()
        {
            // currentPercentValue holds the last value sent, so items are updated once per change
            // and not every frame.
            if (targetPercentValue != currentPercentValue)
            {
                SetTargetPercentValue(targetPercentValue, immediatelyFlag);
            }
        }

        [ContextMenu("SetTargetPercentValue")]
        public void SetTargetPercentValue()
        {
            SetTargetPercentValue(targetPercentValue, immediatelyFlag);
        }

		public void SetTargetPercentValue(float percent,bool immediately=false){
			currentPercentValue = percent;
			for (int a = 0; a < itemList.Count; a++)
			{
				if (itemList[a] != null)
				{
					itemList[a].SetPercentValue(percent, immediately);
				}
			}
		}

        public void SetSpeedByTime(float time)
        {
            for (int a = 0; a < itemList.Count; a++)
            {
                if (itemList[a] != null)
                {
                    // Each item recalculates its own speed from the given duration.
                    itemList[a].RecaculateActionSpeed(time);
                }
            }
        }

        public void OnSliderValueControl(Slider slider)
        {
            targetPercentValue = slider.value;
            if (reverseSliderValue)
            {
                // Mirrors the slider: with a maximum of 1, a value of 0.3 gives 0.7.
                targetPercentValue = slider.maxValue - slider.value;
            }

        }

        public void SetActionDirection(int direction)
        {
            float pushDirection = direction * float.MaxValue;
            for (int a = 0; a < itemList.Count; a++)
            {
                if (itemList[a] != null)
                {
                    if (direction == 0)
                    {
                        // A zero direction reuses the item's own target rather than pushing it to
                        // 0.
                        itemList[a].SetActionDirection(direction, itemList[a].targetValue);
                    }
                    else
                    {
                        itemList[a].SetActionDirection(direction, pushDirection);
                    }

                }
            }

        }
    }
}
