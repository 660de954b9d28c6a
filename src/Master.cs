public static class Master
{
	public static Caller caller = new Caller();
	public static bool ingame;
	// Data version of the save format: FPI.CheckIfLatestVersion migrates saves older than 4 and 6.
	public static int version = 6;

	// FPI calls it first thing in Awake: every start reads the last save.
	public static void MandatoryInitialize() => SaveObject.Load(SaveObject.saveName);
}
