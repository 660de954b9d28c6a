using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public abstract class Tween
    {
        public void Kill(bool complete = false) => throw null;
    }
    public abstract class Tweener : Tween { }
    public enum Ease { InQuad, OutQuad, InSine, OutBack, OutQuart, InOutSine, InOutQuad, InQuint }
    public enum RotateMode { FastBeyond360 }
    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => throw null;
    }
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => throw null;
        public static T SetDelay<T>(this T t, float delay) where T : Tween => throw null;
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween => throw null;
    }
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration) => throw null;
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) => throw null;
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) => throw null;
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) => throw null;
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = default) => throw null;
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) => throw null;
    }
}
