using System;

public static class SaveObject
{
	public static Caller caller;
	public static string saveName;
	public static long progressCloud;
	public static T Get<T>() where T : class, new() => throw null;
	public static void SetRefreshCallback(Action callback) => throw null;
	public static void Save() => throw null;
	public static void Load(string name) => throw null;
	public static void NewGame() => throw null;
	public static void Refresh() => throw null;
}
