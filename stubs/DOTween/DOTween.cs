// Stand-in for DOTween (DG.Tweening core: Tween, Tweener, Sequence, DOTween, DOVirtual): tweens run on the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// Only five eases exist in this stub, while DOTween's Ease has many more, such as OutBounce
    /// and InOutQuad.
    /// </summary>
    public enum Ease { Linear, InOutSine, OutQuad, OutExpo, OutElastic }
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal object target, id;
        internal float duration, elapsed, seqStart, delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool ignoreTimeScale, active = true, started;
        internal TweenCallback onComplete;

        internal float Span => loops < 0 ? float.PositiveInfinity : duration * loops;
        internal virtual bool TargetGone => target is UnityEngine.Object o && o == null;
        internal virtual void Startup() { }
        internal abstract void Apply(float k);

        internal void Render(float e)
        {
            if (!started) { started = true; Startup(); }
            if (duration <= 0) { Apply(1); return; }
            int loop = (int)(e / duration);
            float local = e - loop * duration;
            if (loops > 0 && loop >= loops) { loop = loops - 1; local = duration; }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) local = duration - local;
            Apply(TweenMath.Evaluate(ease, local / duration));
        }

        internal void Step(float dt)
        {
            if (delay > 0)
            {
                delay -= dt;
                if (delay > 0) return;
                dt = -delay;
                delay = 0;
            }
            elapsed += dt;
            bool done = elapsed >= Span;
            if (done) elapsed = Span;
            else if (loops < 0 && duration > 0 && elapsed > 2 * duration) elapsed %= 2 * duration;
            Render(elapsed);
            if (done) Finish();
        }

        internal void Kill(bool complete)
        {
            if (!active) return;
            if (complete) { Render(loops < 0 ? duration : Span); Finish(); return; }
            active = false;
            DOTweenComponent.tweens.Remove(this);
        }

        void Finish()
        {
            active = false;
            DOTweenComponent.tweens.Remove(this);
            if (onComplete == null) return;
            try { onComplete(); }
            catch (Exception e) { Debug.LogWarning("An error inside a tween callback was silently taken care of > " + e.Message + "\n\n" + e.StackTrace); }
        }
    }

    public sealed class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;
        internal override void Startup() => startup?.Invoke();
        internal override void Apply(float k) => apply(k);
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> items = new List<Tween>();
        internal Sequence() { ease = Ease.Linear; }

        internal override bool TargetGone => items.Exists(t => t.TargetGone);

        internal override void Apply(float k)
        {
            float p = k * duration;
            for (int i = items.Count - 1; i >= 0; i--)
                if (p < items[i].seqStart && items[i].started) items[i].Render(0);
            foreach (var t in items)
                if (p >= t.seqStart) t.Render(Math.Min(p - t.seqStart, t.Span));
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => DOTweenComponent.Add(new Sequence());

        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return 0;
            int n = 0;
            foreach (var t in DOTweenComponent.tweens.ToArray())
                if (t.active && ((t.id != null && targetOrId.Equals(t.id)) || ReferenceEquals(targetOrId, t.target))) { t.Kill(complete); n++; }
            return n;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
            => DOTweenComponent.Add(new Sequence { duration = delay, ignoreTimeScale = ignoreTimeScale, onComplete = callback });
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops == 0 ? 1 : Math.Max(loops, -1);
            t.loopType = loopType;
            return t;
        }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.ignoreTimeScale = isIndependentUpdate; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTweenComponent.tweens.Remove(t);
            t.seqStart = s.duration + t.delay;
            s.items.Add(t);
            s.duration = t.seqStart + t.Span;
            return s;
        }
    }
}

namespace DG.Tweening.Core
{
    public sealed class DOTweenComponent : MonoBehaviour
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent instance;

        internal static T Add<T>(T t) where T : Tween
        {
            if (instance == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
            return t;
        }

        void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active) continue;
                if (t.TargetGone) t.Kill(false);
                else t.Step(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }

        void OnDestroy()
        {
            if (!ReferenceEquals(instance, this)) return;
            foreach (var t in tweens) t.active = false;
            tweens.Clear();
        }
    }
}
