public static class UIControl
{
	public static bool canControl;
}
