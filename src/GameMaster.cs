/*
 * Static run state: BeginSession sets the flags, fresh stats, a GameHelper and the character, then
 * shows the run's UI groups; EndSession undoes this, resuming first if paused, and Restart chains
 * the two. Pause and Resume set the flag and announce it on Master.caller.
 */
using UnityEngine;

public static class GameMaster
{
	public static Caller caller = new Caller();
	public static bool ingame;
	public static bool paused;
	public static Puppet allPlaysPuppet;
	public static PlayerStats playerStats;
	public static SessionStats sessionStats;

	public static void BeginSession()
	{
		ingame = Master.ingame = true;
		paused = false;
		UI.caller.Call("hideEverything");
		// The allPlays puppet is made once and kept across sessions, since EndSession leaves it.
		if (!allPlaysPuppet) allPlaysPuppet = new GameObject("allPlays").AddComponent<Puppet>();
		playerStats = new PlayerStats();
		sessionStats = new SessionStats();
		var chars = SaveObject.Get<Progress>().characters;
		// ConfigureStats.currentChar indexes the saved character list, so it must stay below its
		// count; CycleChar2 wraps it.
		sessionStats.currentChar = chars[SaveObject.Get<ConfigureStats>().currentChar];
		new GameObject("GameHelper").AddComponent<GameHelper>();
		// The character prefabs get their MainChar (blank prefabs lack it), so every copy of them has one.
		for (int i = chars.Count; i-->0;)
		{
			var prefab = (GameObject)Resources.Load(chars[i]);
			if (!prefab.GetComponent<MainChar>()) prefab.AddComponent<MainChar>();
		}
		// SpawnChar reads currentChar from sessionStats, so it has to come after sessionStats is
		// set above.
		SpawnChar(Vector3.zero);
		UI.ShowGroup("hud");
		UI.ShowGroup("pauseHud");
		UI.ShowGroup("battleGroup");
		MissionMaster2.BeginGameplaySession();
	}

	internal static void SpawnChar(Vector3 position)
	{
		Puppet.instantiate(sessionStats.currentChar, position);
	}

	public static void EndSession()
	{
		// Resuming first announces ResumeGame, so listeners undo the pause before endGameplay is
		// called.
		if (paused) Resume();
		ingame = Master.ingame = false;
		if (MainChar.instance) Object.Destroy(MainChar.instance.gameObject);
		if (LastBoss.instance) Object.Destroy(LastBoss.instance.gameObject);
		if (GameHelper.instance) Object.Destroy(GameHelper.instance.gameObject);
		UI.caller.Call("hideEverything");
		Master.caller.Call("endGameplay");
	}

	public static void Restart()
	{
		EndSession();
		BeginSession();
	}

	public static void Pause()
	{
		paused = true;
		Master.caller.Call("PauseGame");
	}

	public static void Resume()
	{
		paused = false;
		Master.caller.Call("ResumeGame");
	}
}
