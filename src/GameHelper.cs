using UnityEngine;

public class GameHelper : MonoBehaviour
{
	public static GameHelper instance;
	public static void SetAddGummySpawnTime() => throw null;
	public float generalSpeed;
	public Shaker shaker;
	public void UpdateLastBossHealth(float fraction, bool instant) => throw null;
	public void UpdateMyHealth(float health) => throw null;
	public void CallNewChar() => throw null;
	public void OpenPortal() => throw null;
	public void ClosePortal() => throw null;
	public void CycleChar2() => throw null;
}
