using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace JointItems
{
    /// <summary>
    /// Moves joint items to set values one step after another, at each item's own actionSpeed. A
    /// step with waitFinish off starts together with the next one; the callback runs once every
    /// item has stopped.
    /// </summary>
    public class JointItemSequenceAction : MonoBehaviour
    {
        [Serializable]
        public class SequenceStep
        {
            public JointItem item;
            public float targetValue;
            public bool waitFinish = true;
        }

        public List<SequenceStep> steps = new List<SequenceStep>();
        public bool inSequenceActionState;

        public void BeginSequenceAction(Action callback)
        {
            StopAllCoroutines();
            inSequenceActionState = true;
            StartCoroutine(SequenceAction(callback));
        }

        IEnumerator SequenceAction(Action callback)
        {
            List<JointItem> startedItems = new List<JointItem>();
            for (int a = 0; a < steps.Count; a++)
            {
                JointItem item = steps[a].item;
                item.SetTargetValue(steps[a].targetValue);
                startedItems.Add(item);
                while (steps[a].waitFinish && item.InActionState())
                {
                    yield return null;
                }
            }
            while (startedItems.Exists(x => x.InActionState()))
            {
                yield return null;
            }
            inSequenceActionState = false;
            if (callback != null)
            {
                callback();
            }
        }
    }
}
