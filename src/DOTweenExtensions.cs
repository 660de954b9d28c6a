using UnityEngine;
using DG.Tweening;

/// <summary>Glue between DOTween and tk2d / ColorUnifier (not a DOTween class).</summary>
public static class DOTweenExtensions
{
	public static Tweener DOSpriteColor(this tk2dBaseSprite target, Color endValue, float duration) => throw null;
	public static Tweener DOSpriteColor(this tk2dTextMesh target, Color endValue, float duration) => throw null;
	public static Tweener DOColor(this ColorUnifier target, Color endValue, float duration) => throw null;
}
