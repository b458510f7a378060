// Stand-in for DOTween's shortcut extensions (DG.Tweening.ShortcutExtensions): DO... tweens on engine objects.
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener To<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            T start = default(T);
            return DOTweenComponent.Add(new Tweener { target = target, duration = duration, startup = () => start = get(), apply = k => set(lerp(start, end, k)) });
        }

        public static Tweener DOMove(this Transform t, Vector3 end, float duration)
            => To(t, () => t.position, v => t.position = v, end, duration, TweenMath.Lerp);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration)
            => To(t, () => t.localPosition, v => t.localPosition = v, end, duration, TweenMath.Lerp);
        /// <summary>
        /// This stub has no RotateMode argument, unlike DOTween's DORotate, and always turns each
        /// Euler axis the shorter way round.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float duration)
            => To(t, () => t.eulerAngles, v => t.rotation = Quaternion.Euler(v), end, duration, TweenMath.LerpEuler);
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float duration)
            => To(t, () => t.localEulerAngles, v => t.localRotation = Quaternion.Euler(v), end, duration, TweenMath.LerpEuler);
        public static Tweener DOScale(this Transform t, Vector3 end, float duration)
            => To(t, () => t.localScale, v => t.localScale = v, end, duration, TweenMath.Lerp);

        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = default(Vector3);
            Vector3[] points = null;
            return DOTweenComponent.Add(new Tweener
            {
                target = t, duration = duration, ease = Ease.Linear,
                startup = () => { start = t.localPosition; points = TweenMath.ShakePoints(duration, strength, vibrato, randomness, fadeOut); },
                apply = k => { var v = start + TweenMath.AlongPoints(points, k); t.localPosition = snapping ? TweenMath.Round(v) : v; }
            });
        }

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 end, float duration)
            => To(t, () => t.anchoredPosition, v => t.anchoredPosition = v, end, duration, TweenMath.Lerp);
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 end, float duration, bool snapping = false)
            => To(t, () => t.sizeDelta, v => t.sizeDelta = snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v, end, duration, TweenMath.Lerp);

        public static Tweener DOColor(this Image t, Color end, float duration)
            => To(t, () => t.color, v => t.color = v, end, duration, TweenMath.Lerp);
        public static Tweener DOFade(this Image t, float end, float duration)
            => To(t, () => t.color.a, v => { var c = t.color; c.a = v; t.color = c; }, end, duration, TweenMath.Lerp);

        public static Tweener DOColor(this Material t, Color end, float duration)
            => To(t, () => t.color, v => t.color = v, end, duration, TweenMath.Lerp);
        public static Tweener DOColor(this Material t, Color end, string property, float duration)
            => To(t, () => t.GetColor(property), v => t.SetColor(property, v), end, duration, TweenMath.Lerp);

        public static Tweener DOColor(this Light t, Color end, float duration)
            => To(t, () => t.color, v => t.color = v, end, duration, TweenMath.Lerp);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOKill(this Material target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
