using UnityEngine;

public static class UI
{
	public static Caller caller;
	public static Camera camera;
	public static UIItem Get(string name, bool b = false) => throw null;
	public static T Get<T>(string name) where T : Component => throw null;
	public static UIPage GetPage(string name, bool b = true) => throw null;
	public static void PreloadPage(string name) => throw null;
	public static void ShowGroup(string group) => throw null;
	public static void HideGroup(string group) => throw null;
	public static void PointTo(string target, GameObject pointer) => throw null;
	public static void PointTo(GameObject target, GameObject pointer) => throw null;
	public static string spacify(int n) => throw null;
	public static string Timify(int seconds) => throw null;
}
