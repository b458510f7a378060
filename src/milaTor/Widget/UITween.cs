/*
 * Scales a GameObject between originScale and the scale it had on Awake with DOTween, and lets any
 * code reach every live instance that shares a tweenId through static calls. Each instance joins a
 * shared static list on Awake and leaves it on OnDestroy. The string overloads wrap one id in an
 * array and go through ForEach, which runs Show, Hide or SetState on each match. atTarget records
 * the scale the object is heading for, so Show can skip a replay. Every new tween or instant state
 * change first kills the transform's running tweens, so only the newest scale tween runs.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace milaTor.Widget
{
    /// <summary>
    /// Shows and hides its GameObject by scale, reached by tweenId through the static calls. Hidden is
    /// inactive at originScale, shown is active at originScale, target is active at the Awake scale.
    /// </summary>
    public class UITween : MonoBehaviour
    {
        public string tweenId;
        public Vector3 originScale = Vector3.zero;
        public float duration = 0.3f;

        private static List<UITween> allTweens = new List<UITween>();
        private Vector3 targetScale;
        private bool atTarget;

        void Awake()
        {
            // Whatever scale the object has in the scene when it wakes becomes the shown size;
            // originScale, zero by default, is the hidden size.
            targetScale = transform.localScale;
            atTarget = true;
            allTweens.Add(this);
        }

        void OnDestroy()
        {
            allTweens.Remove(this);
        }

        private static void ForEach(IEnumerable<string> ids, Action<UITween> action)
        {
            List<string> idList = new List<string>(ids);
            // Iterating a copy lets an action that creates or destroys a UITween change allTweens
            // without breaking the loop. Each tween is visited once, so an id listed twice still
            // acts only once.
            foreach (UITween tween in allTweens.ToArray())
            {
                if (idList.Contains(tween.tweenId))
                {
                    action(tween);
                }
            }
        }

        public static void ShowTween(string id, bool ignorePreState = false)
        {
            ShowTween(new[] { id }, ignorePreState);
        }

        public static void ShowTween(IEnumerable<string> ids, bool ignorePreState = false)
        {
            ForEach(ids, tween => tween.Show(ignorePreState));
        }

        public static void HideTween(string id, bool ignorePreState = false)
        {
            HideTween(new[] { id }, ignorePreState);
        }

        public static void HideTween(IEnumerable<string> ids, bool ignorePreState = false)
        {
            ForEach(ids, tween => tween.Hide(ignorePreState));
        }

        public static void SetTweenShow(string id)
        {
            SetTweenShow(new[] { id });
        }

        public static void SetTweenShow(IEnumerable<string> ids)
        {
            ForEach(ids, tween => tween.SetState(true, false));
        }

        public static void SetTweenHide(string id)
        {
            SetTweenHide(new[] { id });
        }

        public static void SetTweenHide(IEnumerable<string> ids)
        {
            ForEach(ids, tween => tween.SetState(false, false));
        }

        public static void SetTweenTarget(string id)
        {
            SetTweenTarget(new[] { id });
        }

        public static void SetTweenTarget(IEnumerable<string> ids)
        {
            ForEach(ids, tween => tween.SetState(true, true));
        }

        public static void ToggleToState(string id, bool show, bool ignorePreState, bool withoutTween)
        {
            if (withoutTween)
            {
                // Unlike SetTweenShow, a shown state here jumps straight to the Awake scale, while
                // a hidden one goes to originScale.
                ForEach(new[] { id }, tween => tween.SetState(show, show));
            }
            else if (show)
            {
                ShowTween(id, ignorePreState);
            }
            else
            {
                HideTween(id, ignorePreState);
            }
        }

        /// <summary>
        /// Plays from the current scale to the target; ignorePreState replays from originScale.
        /// Returns the time until the tween ends.
        /// </summary>
        public float Show(bool ignorePreState)
        {
            // atTarget is set as soon as a show starts, so a second Show called 0.1 s into a 0.3 s
            // grow returns 0 and lets the running tween finish.
            if (atTarget && gameObject.activeSelf && !ignorePreState)
            {
                return 0f;
            }
            transform.DOKill();
            // Without ignorePreState, an active object grows from its current scale. A Show that
            // interrupts a half-done Hide therefore continues from that size but still takes the
            // full duration.
            if (ignorePreState || !gameObject.activeSelf)
            {
                transform.localScale = originScale;
            }
            atTarget = true;
            gameObject.SetActive(true);
            // SetUpdate(true) runs the tween on unscaled time, so it still plays while
            // Time.timeScale is 0.
            transform.DOScale(targetScale, duration).SetUpdate(true);
            return duration;
        }

        public void Hide(bool ignorePreState)
        {
            // An inactive object is already hidden; ignorePreState still resets its scale to
            // originScale and clears atTarget.
            if (!gameObject.activeSelf)
            {
                if (ignorePreState)
                {
                    SetState(false, false);
                }
                return;
            }
            transform.DOKill();
            atTarget = false;
            // Deactivation waits for the shrink to end. A Show or SetState before then kills this
            // tween, so its OnComplete never runs and the object stays active.
            transform.DOScale(originScale, duration).SetUpdate(true)
                .OnComplete(() => gameObject.SetActive(false));
        }

        private void SetState(bool active, bool toTarget)
        {
            transform.DOKill();
            atTarget = toTarget;
            transform.localScale = toTarget ? targetScale : originScale;
            gameObject.SetActive(active);
        }

        public void SetHide()
        {
            SetState(false, false);
        }

        public void SetShow()
        {
            SetState(true, false);
        }

        public void SetUIHideByName()
        {
            // Instantly hides every instance with this tweenId, this one included.
            SetTweenHide(tweenId);
        }

        public void ShowAllThisName()
        {
            ShowTween(tweenId);
        }

        public void HideAllThisName()
        {
            HideTween(tweenId);
        }
    }
}
