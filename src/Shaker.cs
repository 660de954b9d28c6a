using UnityEngine;

/// <summary>Type name not visible in the code (only `GameHelper.instance.shaker`): invented.</summary>
public class Shaker
{
	public void Shock(float duration, Vector2 amplitude, int a, float b) => throw null;
}
