using System.Collections.Generic;

public class UIButton : UIItem
{
	public static List<string> specialPermissions;
	public static void DisableAllBut(params string[] names) => throw null;
	public bool available;
	public void Select(bool b) => throw null;
}
