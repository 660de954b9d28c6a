public class RealTimeClock
{
	public static RealTimeClock instance;
	public static bool stopDoublemoneyDecrease;
	public static bool seeingChest;
	public static long chestMax;
	public static float hoursToFillPinatas;
	public static void Initialize() => throw null;
	public static void resetChest() => throw null;
	public bool fartherThanFirstScreen;
	public bool doNotNewSession;
	public void UpdateTimeInside() => throw null;
}
