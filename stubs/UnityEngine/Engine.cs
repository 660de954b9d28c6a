// Stand-in for the Unity engine (UnityEngine): the player loop (Engine, stand-in only), Time, Input, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// All live scene objects in creation order (prefabs excluded).
		public static List<GameObject> objects => all.FindAll(o => !o.inPrefab);

		// One frame: pending Start, Update, coroutines, LateUpdate, end-of-frame coroutines, then destroys.
		public static void Frame()
		{
			Time.frameCount++;
			// Each frame advances a fixed sixtieth of a second scaled by timeScale (timeScale 0.5
			// gives 1/120), while Unity measures the real time since the last frame.
			Time.deltaTime = 1 / 60f * Time.timeScale;
			Time.time += Time.deltaTime;
			DestroyPending();
			var live = new List<Component>();
			foreach (var o in objects) foreach (var c in o.components) if (c is MonoBehaviour) live.Add(c);
			foreach (var c in live) if (c.isOn && !c.started) { c.started = true; Send(c, "Start"); }
			foreach (var c in live) if (c.isOn && c.started) Send(c, "Update");
			StepRoutines(false);
			foreach (var c in live) if (c.isOn && c.started) Send(c, "LateUpdate");
			StepRoutines(true);
			DestroyPending();
		}

		// Destroy calls made outside a frame (e.g. while the scene loads) take effect before the next frame's Start.
		static void DestroyPending()
		{
			while (pendingDestroy.Count > 0)
			{
				var o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				Kill(o);
			}
		}

		public static void Frames(int n)
		{
			for (int i = n; i-- > 0;) Frame();
		}

		// Drops every object and coroutine without messages; clears time, keys and loaded prefabs.
		public static void Reset()
		{
			foreach (var o in all)
			{
				o.destroyed = true;
				foreach (var c in o.components) { c.destroyed = true; c.isOn = false; }
			}
			foreach (var r in routines) r.done = true;
			all.Clear();
			routines.Clear();
			pendingDestroy.Clear();
			keysHeld.Clear();
			Resources.prefabs.Clear();
			Time.frameCount = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Time.deltaTime = 1 / 60f;
			Screen.fullScreen = true;
		}

		// Calls a message method (private ones too) found by name; an exception is logged, as Unity does.
		internal static void Send(Component c, string name)
		{
			if (!(c is MonoBehaviour m)) return;
			var mi = Method(c.GetType(), name);
			if (mi == null) return;
			try
			{
				var r = mi.Invoke(c, BindingFlags.DoNotWrapExceptions, null, mi.GetParameters().Length == 0 ? null : new object[1], null);
				if (r is IEnumerator e) StartCoroutine(m, e);
			}
			catch (Exception e) { LogException(e); }
		}

		// The first method of that name without parameters, else the first with one (it gets null).
		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var best)) return best;
			for (var t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length < (best == null ? 2 : best.GetParameters().Length))
						best = m;
			return methods[(type, name)] = best;
		}

		internal static void LogException(Exception e)
		{
			var at = e.StackTrace?.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + (at == null ? "" : " " + at));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine)
		{
			if (!m.go.live)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
				return null;
			}
			var r = new Coroutine { owner = m };
			r.stack.Push(routine);
			routines.Add(r);
			r.Step();
			return r;
		}

		internal static void StopCoroutines(Component c)
		{
			foreach (var r in routines) if (r.owner == (object)c) r.done = true;
		}

		static void StepRoutines(bool endOfFrame)
		{
			foreach (var r in routines.ToArray())
				if (!r.done && r.wait == null && r.endOfFrame == endOfFrame && (endOfFrame || r.frame < Time.frameCount))
					r.Step();
			routines.RemoveAll(r => r.done);
		}

		internal static void Kill(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			if (o is GameObject g)
			{
				var tree = new List<GameObject>();
				Subtree(g, tree);
				foreach (var x in tree)
					foreach (var c in x.components.ToArray()) Disable(c);
				foreach (var x in tree)
				{
					foreach (var c in x.components.ToArray()) if (!c.destroyed) End(c);
					x.destroyed = true;
					all.Remove(x);
				}
				g.transform._parent?.children.Remove(g.transform);
			}
			else if (o is Component c)
			{
				if (c is Transform) return;
				Disable(c);
				End(c);
				c.go.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Disable(Component c)
		{
			if (c.isOn) { c.isOn = false; Send(c, "OnDisable"); }
		}

		static void End(Component c)
		{
			StopCoroutines(c);
			if (c.awoken) Send(c, "OnDestroy");
			c.destroyed = true;
		}

		static void Subtree(GameObject g, List<GameObject> into)
		{
			into.Add(g);
			foreach (var t in g.transform.children) Subtree(t.go, into);
		}

		// Instantiate: copies the hierarchy as a new root named "(Clone)"; components are copied field by field
		// (delegates excepted) and references into the copied hierarchy point to the copies. The copy keeps
		// activeSelf and blank, joins the scene and gets Awake / OnEnable at once when active.
		internal static Object Clone(Object original)
		{
			var src = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<Object, Object>();
			var copy = Copy(src, null, map);
			copy._name = src._name + "(Clone)";
			copy.transform.localPosition = src.transform.position;
			copy.transform.localRotation = src.transform.rotation;
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			copy.Propagate();
			return map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src._name) { blank = src.blank, _activeSelf = src._activeSelf };
			var t = g.transform;
			map[src] = g;
			map[src.transform] = t;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			t._parent = parent;
			parent?.children.Add(t);
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (var ch in src.transform.children) Copy(ch.go, t, map);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to)._enabled = b._enabled;
			for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
			if (v is Array a && a.Rank == 1)
			{
				a = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = a.Length; i-- > 0;) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in list) n.Add(Remap(x, map));
				return n;
			}
			return v;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1 / 60f;
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
		/// <summary>
		/// Unity exposes Time.frameCount publicly; here only the stub's own code can read it.
		/// </summary>
		internal static int frameCount;
	}

	public static class Input
	{
		/// <summary>
		/// No device is read: a key counts as held only while code keeps it in Engine.keysHeld.
		/// </summary>
		public static bool GetKey(KeyCode key) => Engine.keysHeld.Contains(key);
	}

	public enum KeyCode
	{
		Space = 32, Escape = 27, Mouse0 = 323,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message ?? "Null");
		/// <summary>
		/// Warnings and errors print exactly like Log, with no level mark, unlike Unity, which
		/// flags them as warnings and errors.
		/// </summary>
		public static void LogWarning(object message) => Log(message);
		public static void LogError(object message) => Log(message);
	}
}
