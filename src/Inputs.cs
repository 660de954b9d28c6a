using System;
using UnityEngine;

// Controller buttons read as the key of the same name (Mouse0: a tap anywhere), on PuppetMaster's puppet.
public static class Inputs
{
	public static void RegisterControl(InputPhase phase, ControllerButton button, int player, Action act, int wait, int cooldown)
		=> PuppetMaster.puppet.RegisterControl(phase, Key(button), act, null, wait, cooldown);

	public static void UnRegisterControl(InputPhase phase, ControllerButton button, int player, Action act)
		=> PuppetMaster.puppet.UnRegisterControl(Key(button), act);

	static KeyCode Key(ControllerButton button) => Enum.Parse<KeyCode>(button.ToString());
}
