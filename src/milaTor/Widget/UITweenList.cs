using System.Collections.Generic;
using UnityEngine;

namespace milaTor.Widget
{
    /// <summary>
    /// Plays a group of UITweens together.
    /// </summary>
    public class UITweenList : MonoBehaviour
    {
        public List<UITween> tweens = new List<UITween>();

        /// <summary>
        /// Sets every tween active at its start, ready for ShowTweens.
        /// </summary>
        public void SetTweensInitShow()
        {
            for (int i = 0; i < tweens.Count; i++)
            {
                tweens[i].SetShow();
            }
        }

        /// <summary>
        /// Replays every show tween and returns the time until the last one ends.
        /// </summary>
        public float ShowTweens()
        {
            float time = 0f;
            for (int i = 0; i < tweens.Count; i++)
            {
                time = Mathf.Max(time, tweens[i].Show(true));
            }
            return time;
        }
    }
}
