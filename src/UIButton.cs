using System;
using System.Collections.Generic;

public class UIButton : UIItem
{
	// Button names still clickable while UIControl.canControl is false.
	public static List<string> specialPermissions = new List<string>();
	public bool available = true;
	public bool selected;

	// Every registered button not named becomes unavailable.
	public static void DisableAllBut(params string[] names)
	{
		foreach(var it in UI.items.Values){
			var b = it as UIButton;
			if(b != null && Array.IndexOf(names, b.name) < 0) b.available = false;
		}
	}

	public void Select(bool b) => selected = b;
}
