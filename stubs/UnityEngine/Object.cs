// Stand-in for the Unity engine (UnityEngine): Object, components, behaviours and their lifecycle state.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string _name;
		internal bool destroyed;

		public string name
		{
			get => this is Component c ? c.go._name : _name;
			set { if (this is Component c) c.go._name = value; else _name = value; }
		}
		public static Object Instantiate(Object original) => Engine.Clone(original);
		// Destroy takes effect at the end of the frame (Engine.Frame), DestroyImmediate at once.
		public static void Destroy(Object obj) { if ((object)obj != null) Engine.pendingDestroy.Add(obj); }
		public static void DestroyImmediate(Object obj) => Engine.Kill(obj);
		public static void DontDestroyOnLoad(Object target) { }
		public static T FindObjectOfType<T>() where T : Object
		{
			var found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (var o in Engine.all)
			{
				if (!o.live) continue;
				if (o is T g) found.Add(g);
				foreach (var c in o.components) if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}
		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object exists) => (object)exists != null && !exists.destroyed;
		public static bool operator ==(Object x, Object y)
		{
			if ((object)x == null) return (object)y == null || y.destroyed;
			if ((object)y == null) return x.destroyed;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) => !(x == y);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, awaking, started, isOn;

		public Transform transform => go.transform;
		public GameObject gameObject => go;
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			go.Collect(found, false, false);
			return found.ToArray();
		}
		// Unity searches active objects only; a blank object then also looks at inactive ones before adding.
		public T GetComponentInChildren<T>()
		{
			var found = new List<T>();
			go.Collect(found, false, true);
			if (found.Count == 0 && go.blank) go.Collect(found, true, true);
			return found.Count > 0 ? found[0] : go.Missing<T>();
		}
		public T GetComponentInParent<T>()
		{
			for (int pass = 0; pass < (go.blank ? 2 : 1); pass++)
				for (var t = transform; t != null; t = t._parent)
					if (pass == 1 || t.go.activeInHierarchy)
						foreach (var c in t.go.components) if (c is T r) return r;
			return go.Missing<T>();
		}
		public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);

		internal virtual bool enabledSelf => true;

		// Brings Awake / OnEnable / OnDisable in line with the object's state; called on every state change.
		internal void Refresh()
		{
			if (destroyed) return;
			if (!go.live) Engine.StopCoroutines(this);
			if (go.live && !awoken)
			{
				awoken = awaking = true;
				Engine.Send(this, "Awake");
				awaking = false;
				if (destroyed) return;
			}
			else if (awaking) return; // a change made by Awake itself: OnEnable follows Awake
			bool on = go.live && enabledSelf;
			if (on == isOn) return;
			isOn = on;
			Engine.Send(this, on ? "OnEnable" : "OnDisable");
		}
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set { if (_enabled == value) return; _enabled = value; Refresh(); }
		}
		internal override bool enabledSelf => _enabled;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Coroutine wait, waiter;
		internal bool done, endOfFrame;
		internal int frame;
		internal Coroutine() { }

		// Runs until the next yield; a yielded IEnumerator runs nested, a yielded Coroutine is waited for.
		internal void Step()
		{
			while (!done && stack.Count > 0)
			{
				var top = stack.Peek();
				try
				{
					if (!top.MoveNext()) { stack.Pop(); continue; }
				}
				catch (Exception e) { Engine.LogException(e); break; }
				if (done) return;
				var y = top.Current;
				wait = null;
				endOfFrame = false;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				if (y is Coroutine c) { if (c.done) continue; wait = c; c.waiter = this; return; }
				endOfFrame = y is WaitForEndOfFrame;
				frame = Time.frameCount;
				return;
			}
			done = true;
			// The coroutine that yielded this one resumes as soon as it ends.
			if (waiter != null && !waiter.done) { waiter.wait = null; waiter.Step(); }
		}
	}
}
