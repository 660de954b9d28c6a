using System;
using UnityEngine;
using DG.Tweening;

/// <summary>Glue between DOTween and tk2d / ColorUnifier (not a DOTween class).</summary>
public static class DOTweenExtensions
{
	public static Tweener DOSpriteColor(this tk2dBaseSprite target, Color endValue, float duration)
	{
		return ColorTo(target, () => target.color, c => target.color = c, endValue, duration);
	}
	public static Tweener DOSpriteColor(this tk2dTextMesh target, Color endValue, float duration)
	{
		return ColorTo(target, () => target.color, c => target.color = c, endValue, duration);
	}
	public static Tweener DOColor(this ColorUnifier target, Color endValue, float duration)
	{
		return ColorTo(target, () => target.color, c => target.color = c, endValue, duration);
	}

	// The start colour is read when the tween starts (after its delay), then each channel moves to the end value.
	static Tweener ColorTo(UnityEngine.Object target, Func<Color> get, Action<Color> set, Color end, float duration)
	{
		Color a = end;
		return DOTween.To(() => { a = get(); return 0; }, t => set(new Color(a.r + (end.r - a.r) * t, a.g + (end.g - a.g) * t, a.b + (end.b - a.b) * t, a.a + (end.a - a.a) * t)), 1, duration).SetTarget(target);
	}
}
