// Stand-in for the DOTween library (DG.Tweening): real tweens advanced by the engine loop in scaled time, with only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal bool killed, complete;
        internal Sequence sequence;

        internal abstract void Step(float deltaTime);
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t)
        {
            if (t != null) t.killed = true;
        }
    }

    public class Tweener : Tween
    {
        internal UnityEngine.Object target;
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Vector3 startValue, endValue;
        internal float duration, delay, elapsed;
        internal bool started, relative;

        internal override void Step(float deltaTime)
        {
            if (!ReferenceEquals(target, null) && target == null)
            {
                killed = true;
                return;
            }
            elapsed += deltaTime;
            if (elapsed < delay) return;
            if (!started)
            {
                started = true;
                startValue = getter();
                if (relative) endValue = startValue + endValue;
            }
            float t = duration > 0 ? (elapsed - delay) / duration : 1;
            // Progress is applied linearly here, whereas DOTween eases tweens with its default
            // ease, OutQuad, unless another ease is set.
            setter(Vector3.Lerp(startValue, endValue, t));
            if (t < 1) return;
            complete = true;
            onComplete?.Invoke();
        }
    }

    public class Sequence : Tween
    {
        internal readonly List<Tween> queue = new List<Tween>();

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            t.sequence = this;
            queue.Add(t);
            return this;
        }

        /// <summary>
        /// This stub never marks a sequence complete, so its OnComplete callback never fires and
        /// the sequence stays in the update list. In DOTween a sequence completes after its last
        /// tween and then calls OnComplete.
        /// </summary>
        internal override void Step(float deltaTime)
        {
            queue.RemoveAll(t => t.killed || t.complete);
            if (queue.Count > 0) queue[0].Step(deltaTime);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Engine.frameUpdate += Update;
            Engine.resetting += tweens.Clear;
        }

        static void Update()
        {
            foreach (var t in tweens.ToList())
            {
                if (!t.killed && !t.complete) t.Step(Time.deltaTime);
                if (t.killed || (t.complete && !(t is Sequence))) tweens.Remove(t);
            }
        }

        internal static Tweener Play(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
        {
            var t = new Tweener { target = target, getter = getter, setter = setter, endValue = end, duration = duration };
            tweens.Add(t);
            return t;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Play(null, () => new Vector3(getter(), 0), v => setter(v.x), new Vector3(endValue, 0), duration);

        public static Sequence Sequence()
        {
            var s = new Sequence();
            tweens.Add(s);
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tweener
        {
            t.delay = delay;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tweener
        {
            t.relative = true;
            return t;
        }

        public static T From<T>(this T t) where T : Tweener
        {
            var from = t.endValue;
            t.endValue = t.getter();
            t.setter(from);
            return t;
        }
    }

    public enum RotateMode
    {
        FastBeyond360
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The mode argument is ignored: the stored Euler angles are interpolated directly.
        /// DOTween's FastBeyond360 rotates through the full angle difference, even past 360
        /// degrees.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) =>
            DOTween.Play(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Play(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(Vector3.one * endValue, duration);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
            => DOTween.Play(target, () => new Vector3(target.localPosition.y, 0),
                v => target.localPosition = new Vector3(target.localPosition.x, v.x, target.localPosition.z), new Vector3(endValue, 0), duration);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            DOTween.Play(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration);
    }
}
