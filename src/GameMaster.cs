public static class GameMaster
{
	public static Caller caller;
	public static bool ingame;
	public static bool paused;
	public static Puppet allPlaysPuppet;
	public static PlayerStats playerStats;
	public static SessionStats sessionStats;
	public static void BeginSession() => throw null;
	public static void EndSession() => throw null;
	public static void Restart() => throw null;
	public static void Pause() => throw null;
	public static void Resume() => throw null;
}
