/*
 * Shakes target's position with DOTween, using the larger amplitude component as the strength.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>The camera shake (GameHelper.shaker).</summary>
public class Shaker
{
	internal Transform target;

	public void Shock(float duration, Vector2 amplitude, int vibrato, float b)
	{
		target.DOShakePosition(duration, Mathf.Max(amplitude.x, amplitude.y), vibrato);
	}
}
