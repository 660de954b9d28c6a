using UnityEngine;
using DG.Tweening;

/// <summary>Type name not visible in the code (only `GameHelper.instance.shaker`): invented.</summary>
public class Shaker
{
	internal Transform target;

	public void Shock(float duration, Vector2 amplitude, int a, float b)
	{
		target.DOShakePosition(duration, Mathf.Max(amplitude.x, amplitude.y), a);
	}
}
