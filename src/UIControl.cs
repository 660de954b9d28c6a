// Global input gate: FPI turns it off during transitions and animations.
public static class UIControl
{
	public static bool canControl = true;
}
