public static class Master
{
	public static Caller caller;
	public static bool ingame;
	public static int version;
	public static void MandatoryInitialize() => throw null;
}
