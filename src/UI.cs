using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Registry of the UIItems by object name, and the lookups by name.
public static class UI
{
	public static Caller caller = Channel();
	internal static readonly Dictionary<string, UIItem> items = new Dictionary<string, UIItem>();
	static Camera uiCamera;

	public static Camera camera {
		get {
			if(uiCamera == null) uiCamera = new GameObject("UICamera").AddComponent<Camera>();
			return uiCamera;
		}
	}

	static Caller Channel()
	{
		var c = new Caller();
		c.Listen("hideEverything", HideEverything);
		return c;
	}

	// Every page but the transition covering the change hides.
	static void HideEverything()
	{
		foreach(var it in new List<UIItem>(items.Values)){
			if(it == null || it.GetComponents<Transition>().Length > 0) continue;
			foreach(var page in it.GetComponents<UIPage>()) page.Hide(true);
		}
	}

	internal static void Register(UIItem item) => items[item.name] = item;

	internal static void Unregister(UIItem item)
	{
		UIItem it;
		if(items.TryGetValue(item.name, out it) && ReferenceEquals(it, item)) items.Remove(item.name);
	}

	static UIItem Registered(string name)
	{
		UIItem it;
		return items.TryGetValue(name, out it) && it != null ? it : null;
	}

	// The registered object, else a live object of that name; make: else a blank placeholder (GameObject.Find).
	// A blank object found here gets a UIItem, so it is registered and found again under its name.
	static GameObject Find(string name, bool make)
	{
		var it = Registered(name);
		if(it != null) return it.gameObject;
		GameObject go = null;
		if(make) go = GameObject.Find(name);
		else foreach(var t in Object.FindObjectsOfType<Transform>()) if(t.name == name) go = t.gameObject;
		if(go != null) go.GetComponent<UIItem>();
		return go;
	}

	// Unless expected, null when no such item exists yet (existence checks).
	public static UIItem Get(string name, bool expected = false)
	{
		var go = Find(name, expected);
		return go == null ? null : go.GetComponent<UIItem>();
	}

	public static T Get<T>(string name) where T : Component => Find(name, true).GetComponent<T>();

	// A missing page is preloaded, or null without preload; an object that was not a page yet becomes one, hidden.
	public static UIPage GetPage(string name, bool preload = true)
	{
		var go = Find(name, false);
		if(go == null){
			if(!preload) return null;
			PreloadPage(name);
			go = Registered(name).gameObject;
		}
		if(go.GetComponents<UIPage>().Length == 0){
			go.SetActive(false);
			go.AddComponent<UIPage>();
		}
		return go.GetComponent<UIPage>();
	}

	// The page prefab (Resources path = page name), instantiated under the page name, hidden.
	public static void PreloadPage(string name)
	{
		if(Find(name, false) != null) return;
		var go = (GameObject) Object.Instantiate(Resources.Load(name));
		go.name = name;
		go.SetActive(false);
		Register(go.GetComponent<UIPage>());
	}

	// A group is the page of that name.
	public static void ShowGroup(string group) => GetPage(group).Show();
	public static void HideGroup(string group) => GetPage(group).Hide();

	public static void PointTo(string target, GameObject pointer) => PointTo(Get(target, true).gameObject, pointer);

	public static void PointTo(GameObject target, GameObject pointer)
	{
		pointer.transform.position = target.transform.position;
		pointer.SetActive(true);
	}

	// 1234567 -> "1 234 567"
	public static string spacify(int n) => n.ToString("#,0", CultureInfo.InvariantCulture).Replace(',', ' ');

	// 75 -> "1:15", 3675 -> "1:01:15"
	public static string Timify(int seconds)
	{
		int h = seconds / 3600, m = seconds / 60 % 60, s = seconds % 60;
		return h > 0 ? h + ":" + m.ToString("00") + ":" + s.ToString("00") : m + ":" + s.ToString("00");
	}
}
