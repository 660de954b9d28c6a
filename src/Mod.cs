using System.Collections.Generic;

// A glitch-shop mod, turned on or off by the player (Progress.activeMods).
public class Mod
{
	public static List<Mod> mods = new List<Mod> {
		new Mod { id = "launchaSwitch" },
		new Mod { id = "bob" },
	};
	public string id;
}
