// Stand-in for DOTween (DG.Tweening): tweens advance each frame of the engine stand-in with their ease, after their delay.
using System;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public abstract class Tween
    {
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;
        internal Func<Action<float>> begin;
        internal bool done;
        Action<float> apply;

        public void Kill(bool complete = false)
        {
            if (done) return;
            if (complete) End();
            done = true;
        }

        void End()
        {
            (apply ??= begin())(1);
            done = true;
            onComplete?.Invoke();
        }

        // A tween of duration 0 ends on its first update; one whose target was destroyed stops silently.
        internal void Step(float dt)
        {
            if (done) return;
            if (target is not null && !target) { done = true; return; }
            if ((elapsed += dt) < delay) return;
            float t = duration > 0 ? (elapsed - delay) / duration : 1;
            if (t >= 1) End();
            else (apply ??= begin())(Eval(ease, t));
        }

        static float Eval(Ease e, float t)
        {
            float u = 1 - t;
            return e switch
            {
                Ease.InQuad => t * t,
                Ease.OutQuad => 1 - u * u,
                Ease.InSine => 1 - MathF.Cos(t * MathF.PI / 2),
                Ease.OutBack => 1 + u * u * (1.70158f - 2.70158f * u),
                Ease.OutQuart => 1 - u * u * u * u,
                Ease.InOutSine => (1 - MathF.Cos(t * MathF.PI)) / 2,
                Ease.InOutQuad => t < .5f ? 2 * t * t : 1 - 2 * u * u,
                _ => t * t * t * t * t,
            };
        }
    }
    public sealed class Tweener : Tween { internal Tweener() { } }
    public enum Ease { InQuad, OutQuad, InSine, OutBack, OutQuart, InOutSine, InOutQuad, InQuint }
    public enum RotateMode { FastBeyond360 }
    public static class DOTween
    {
        static DOTweenComponent driver;

        // begin runs when the delay is over: it reads the start value and gives the setter of an eased fraction.
        internal static Tweener Add(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            if (!driver) driver = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            var t = new Tweener { target = target, duration = duration, begin = begin };
            driver.tweens.Add(t);
            return t;
        }

        internal static Tweener Float(UnityEngine.Object target, Func<float> getter, Action<float> setter, float endValue, float duration)
            => Add(target, duration, () => { float s = getter(); return f => setter(s + (endValue - s) * f); });

        internal static Tweener Vector(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
            => Add(target, duration, () => { var s = getter(); return f => setter(s + (endValue - s) * f); });

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => Float(null, getter.Invoke, setter.Invoke, endValue, duration);
    }
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        /// <summary>
        /// A target that is not a Unity object is dropped, so destroying it never stops the tween,
        /// while DOTween keeps any object as the target.
        /// </summary>
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target as UnityEngine.Object; return t; }
    }
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => DOTween.Vector(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration);

        /// <summary>
        /// snapping is ignored here and in the X and Y moves below, while in DOTween true rounds
        /// the moved values to whole numbers.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => DOTween.Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => DOTween.Float(target, () => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => DOTween.Float(target, () => target.localPosition.y, y => { var p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = default)
            => DOTween.Vector(target, () => target.rotation.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration);

        // Random offsets around the start position (fading out when asked), back at the start position at the end.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
            => DOTween.Add(target, duration, () =>
            {
                // vibrato and randomness are ignored: each update takes a new random offset, while
                // DOTween uses vibrato for how many shakes there are.
                var s = target.localPosition;
                return f => target.localPosition = f >= 1 ? s : s + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0) * (strength * (fadeOut ? 1 - f : 1));
            });
    }
}
