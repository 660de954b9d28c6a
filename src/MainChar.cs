public class MainChar : Base
{
	public static MainChar instance;
	public bool savedByChili2, isBeast, isPollo, isPineapple, onLastBoss, stomping, isPaparazzi;
	public float generalSpeed;
	public int stompPoints;
	public void centerBurrito(int a) => throw null;
	public void centerBurrito3(int a) => throw null;
	public void centerBurrito4(int a) => throw null;
	public void StoppedByLastBoss(LastBoss boss, bool killed) => throw null;
	public void EndChili() => throw null;
	public void HurtUpdate() => throw null;
	public void OnHurt(bool b) => throw null;
	public void bigExplosion() => throw null;
	public void flashExplosion() => throw null;
	public void TryToStompOnInput() => throw null;
	public void SlowMoInstant(float a, int frames, float b) => throw null;
	public void SpawnPinataFairy() => throw null;
}
