using System;

public static class Inputs
{
	public static void RegisterControl(InputPhase phase, ControllerButton button, int player, Action act, int a, int b) => throw null;
	public static void UnRegisterControl(InputPhase phase, ControllerButton button, int player, Action act) => throw null;
}
