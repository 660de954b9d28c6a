using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

// The save: six sections kept in memory, written as JSON to persistentDataPath/<saveName>.json.
public static class SaveObject
{
	class Sections
	{
		public Progress Progress = new Progress();
		public Times Times = new Times();
		public KongStats KongStats = new KongStats();
		public Settings Settings = new Settings();
		public MissionSave MissionSave = new MissionSave();
		public ConfigureStats ConfigureStats = new ConfigureStats();
	}

	public static Caller caller = new Caller();
	public static string saveName = "save";
	public static long progressCloud;
	static Sections sections = new Sections();
	static Action refresh;
	static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

	static string file => Path.Combine(Application.persistentDataPath, saveName + ".json");

	// The live section: it stays the same object until Load or NewGame replaces the sections.
	public static T Get<T>() where T : class, new() => (T) typeof(Sections).GetField(typeof(T).Name).GetValue(sections);

	public static void SetRefreshCallback(Action callback) => refresh = callback;

	public static void Save()
	{
		File.WriteAllText(file, JsonSerializer.Serialize(sections, json));
		caller.Call("Save");
	}

	// "" reloads the current save; no file is a new game. The refresh callback is left to the caller (FPI runs OnSaveRefresh).
	public static void Load(string name)
	{
		if(!string.IsNullOrEmpty(name)) saveName = name;
		sections = File.Exists(file) ? JsonSerializer.Deserialize<Sections>(File.ReadAllText(file), json) : new Sections();
	}

	public static void NewGame() => sections = new Sections();

	public static void Refresh() => refresh?.Invoke();
}
