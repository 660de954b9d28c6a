public static class FPM
{
	public static void StartMissions() => throw null;
}
