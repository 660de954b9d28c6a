/*
 * Per-run helper that GameMaster.BeginSession creates; it registers itself in instance and owns a
 * Shaker aimed at the gameCamera object.
 */
using UnityEngine;
using DG.Tweening;

public class GameHelper : MonoBehaviour
{
	public static GameHelper instance;
	public static float addGummySpawnTime;
	public float generalSpeed = 150;
	public Shaker shaker;

	void Awake()
	{
		instance = this;
		shaker = new Shaker();
		shaker.target = GameObject.Find("gameCamera").transform;
	}

	public static void SetAddGummySpawnTime()
	{
		addGummySpawnTime = Time.time;
	}

	/// <summary>
	/// fraction is the bar's x scale, so 0.5 shows half; instant sets it at once, otherwise it
	/// tweens over 0.3 seconds.
	/// </summary>
	public void UpdateLastBossHealth(float fraction, bool instant)
	{
		var bar = UI.GetPage("bossHealth").transform.FindChild("content/bar");
		if (instant) bar.localScale = new Vector3(fraction, 1, 1);
		else DOTween.To(() => bar.localScale.x, v => bar.localScale = new Vector3(v, 1, 1), fraction, .3f);
	}

	public void UpdateMyHealth(float health)
	{
		UI.Get("myHealth", true).transform.localScale = new Vector3(health, 1, 1);
	}

	// A new character of the run's kind where the current one is.
	public void CallNewChar()
	{
		// Read before the destroy so the new character spawns in the same spot.
		var pos = MainChar.instance.transform.position;
		Destroy(MainChar.instance.gameObject);
		GameMaster.SpawnChar(pos);
	}

	public void OpenPortal()
	{
		UI.GetPage("portal").Show();
	}

	public void ClosePortal()
	{
		UI.GetPage("portal").Hide();
	}

	// After ConfigureStats.currentChar++: back to the first character past the last.
	public void CycleChar2()
	{
		var c = SaveObject.Get<ConfigureStats>();
		// With 3 characters, index 3 becomes 0; lower indexes are kept.
		if (c.currentChar >= SaveObject.Get<Progress>().characters.Count) c.currentChar = 0;
	}
}
