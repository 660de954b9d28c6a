// The start: stands in for the Unity player's part. It loads the scene (the objects that carry this
// project's components, with the fields a scene would set), runs frames, and reads one tap or host
// event a line from standard input; after each line it runs 300 frames and prints the screen.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using I2.Loc;

public static class Player
{
	static readonly BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	static void Main()
	{
		Load();
		Console.Write(Screen());
		string line;
		while((line = Console.ReadLine()) != null){
			if(line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			Line(line);
			Console.Write(Screen());
		}
	}

	// A scene object: made inactive, its component added and its fields set; activated by Load.
	static T Place<T>(string path, params object[] fields) where T : Component
	{
		var parts = path.Split(new[] { '/' }, 2);
		var go = GameObject.Find(parts[0]);
		if(parts.Length > 1) go = go.transform.FindChild(parts[1]).gameObject;
		go.SetActive(false);
		var c = go.AddComponent<T>();
		for(int i = 0; i < fields.Length; i += 2) Field(typeof(T), (string) fields[i]).SetValue(c, fields[i + 1]);
		return c;
	}

	// A mission display part on a child of an icon or a strip, with its label when it has one.
	static T Part<T>(Transform owner, string path, string label = null, bool progress = false) where T : MissionDisplayPart2
	{
		var go = owner.FindChild(path).gameObject;
		if(label != null) go.AddComponent<tk2dTextMesh>().text = label;
		var part = go.AddComponent<T>();
		part.isProgressDisplay = progress;
		return part;
	}

	static FieldInfo Field(Type t, string name)
	{
		for(; t != null; t = t.BaseType){
			var f = t.GetField(name, all);
			if(f != null) return f;
		}
		throw new MissingFieldException(name);
	}

	public static void Load()
	{
		Place<LoadAudioController>("LoadAudioController").gameObject.SetActive(true);
		Place<Debrief>("debrief").gameObject.SetActive(true);
		var fpi = Place<FPI>("FPI");
		// The title page's text, its localization and font swap.
		var text = Place<Localize>("sc_titleScreen/text_to_play").gameObject;
		text.AddComponent<tk2dTextMesh>();
		text.AddComponent<LocalizedTextMesh>();
		text.blank = false; // the scene gives it these components only
		Place<UIPage>("sc_titleScreen");
		// The HUD's three mission icons with their display parts, in the HUD page that a run shows.
		var hud = ((GameObject) Resources.Load("hud")).transform;
		for(int i = 3; i-->0;){
			var icon = hud.FindChild("missionInHudPage/icons/missionIcon" + i);
			Part<MissionDisplayPicture>(icon, "picture");
			Part<MissionProgress>(icon, "progress", null, true);
			Part<MissionDisplayFlash>(icon, "flash");
			Part<MissionPopLeft>(icon, "popLeft");
			Part<MissionFailIcon>(icon, "fail", "failed");
			Part<MissionAccomplished>(icon, "accomplished", "accomplished");
			Part<MissionIconWithProgress>(icon, "clipped").transform.FindChild("bg");
			Field(typeof(MissionIcon), "slot").SetValue(icon.gameObject.AddComponent<MissionIcon>(), i);
		}
		// The three strips of each mission page (these pages are preloaded from their prefabs).
		foreach(var page in new[] { "sc_missionsInDebrief", "sc_missionsInDebrief1", "sc_pause", "sc_pause1" }){
			var prefab = ((GameObject) Resources.Load(page)).transform;
			for(int i = 3; i-->0;){
				var strip = prefab.FindChild("strips/missionStrip" + i).gameObject;
				Part<MissionDescription>(strip.transform, "content/description");
				Part<MissionProgress>(strip.transform, "content/progress");
				Part<MissionCandies>(strip.transform, "content/rewardCandies");
				Part<MissionTier>(strip.transform, "content/reward");
				strip.AddComponent<MissionStrip2>();
				Field(typeof(MissionStrip2), "slot").SetValue(strip.GetComponent<MissionStrip2>(), i);
			}
		}
		// The mod shop's list, with its entry prefab.
		Place<ListOfMods>("sc_modShop/list", "modPrefab", Resources.Load("modEntry")).gameObject.SetActive(true);
		Place<UIPage>("sc_modShop");
		// The recipe book's thumbnails.
		foreach(var r in RecipeThumb.recipes) Place<RecipeThumb>("sc_recipes/" + r, "myRecipe", r).gameObject.SetActive(true);
		Place<UIPage>("sc_recipes");
		Place<NewGamePlusShop>("sc_newGamePlusShop");
		Place<UIPage>("sc_newGamePlusShop");
		// A text kept left-aligned on its origin.
		var version = Place<LeftenMe>("text_version").gameObject;
		version.AddComponent<MeshRenderer>();
		version.AddComponent<tk2dTextMesh>().text = "v" + Master.version;
		// The boss lifebar page holds the boss's name.
		((GameObject) Resources.Load("bossHealth")).transform.FindChild("content/bossName");

		fpi.gameObject.SetActive(true);
		foreach(var name in new[] { "sc_titleScreen", "sc_modShop", "sc_recipes", "sc_newGamePlusShop", "text_version" }){
			var go = Engine.objects.Find(o => o.name == name);
			go.SetActive(true);
			foreach(var page in go.GetComponents<UIPage>()) page.Hide(true);
		}
		text.SetActive(true);
		Engine.Frames(300);
	}

	public static void Line(string line)
	{
		var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int frames = 300;
		switch(words[0]){
		case "wait":
			frames = int.Parse(words[1]);
			break;
		case "key":
			for(int i = 1; i < words.Length; i++) Engine.keysHeld.Add((KeyCode) Enum.Parse(typeof(KeyCode), words[i]));
			break;
		case "trigger":
			MissionMaster2.Increment(words[1], words.Length > 2 ? float.Parse(words[2]) : 1);
			break;
		case "spawn":
			// The level reaching the boss: what Puppet.instantiate of the boss prefab does.
			var boss = (GameObject) UnityEngine.Object.Instantiate(Resources.Load(words[1]));
			boss.AddComponent<LastBoss>();
			boss.SendMessage("OnInstantiate", SendMessageOptions.DontRequireReceiver);
			break;
		default:
			Tap(words[0], words.Length > 1 ? words[1] : words[0]);
			break;
		}
		Engine.Frames(frames);
		Engine.keysHeld.Clear();
	}

	// A button whose wiring sends that FPI method with its item.
	static void Tap(string method, string item)
	{
		foreach(var m in typeof(FPI).GetMethods(all | BindingFlags.Static).Where(m => m.Name == method)){
			var ps = m.GetParameters();
			var args = new object[ps.Length];
			for(int i = 0; i < ps.Length; i++){
				var t = ps[i].ParameterType;
				if(typeof(Component).IsAssignableFrom(t)) args[i] = Item(item, t);
				else if(i == 0 && t.IsPrimitive && item != method) args[i] = Convert.ChangeType(item, t);
				else args[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : (t.IsValueType ? Activator.CreateInstance(t) : null);
			}
			// As in the player, an exception in a button's handler is logged and the game goes on.
			try { m.Invoke(FPI.inst, args); }
			catch(TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " " + e.InnerException.StackTrace?.Split('\n')[0].Trim()); }
			return;
		}
		Console.WriteLine("no FPI method " + method);
	}

	static object Item(string name, Type type)
	{
		var go = Engine.objects.FirstOrDefault(o => o.name == name) ?? GameObject.Find(name);
		return typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(type).Invoke(go, null);
	}

	public static string Screen()
	{
		var sb = new StringBuilder();
		foreach(var go in Engine.objects.Where(o => o.activeInHierarchy)){
			if(go.GetComponents<UIPage>().Any(p => p.isShown)) sb.AppendLine("page " + go.name);
		}
		foreach(var go in Engine.objects.Where(o => o.activeInHierarchy)){
			foreach(var tm in go.GetComponents<tk2dTextMesh>().Where(t => !string.IsNullOrEmpty(t.text))) sb.AppendLine("text " + go.name + ": " + tm.text);
			foreach(var tm in go.GetComponents<TextMesh>().Where(t => !string.IsNullOrEmpty(t.text))) sb.AppendLine("text " + go.name + ": " + tm.text + " (" + (tm.font ? tm.font.name : "no font") + ")");
		}
		return sb.ToString();
	}
}
