// Stand-in for the Unity engine (UnityEngine): the scene graph, GameObject and Transform, with blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// A blank object stands for scene or prefab content that is not written: it makes what is asked of it
		// (missing children, a parent, components). Objects made with `new GameObject()` are not blank.
		public bool blank;
		internal bool prefab, _activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			_name = name;
			transform = new Transform { go = this };
			components.Add(transform);
			Engine.all.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => _activeSelf && !destroyed && (transform._parent == null || transform._parent.go.activeInHierarchy);
		// Prefabs (Resources.Load) are kept out of the scene: no messages, no Find, not in Engine.objects.
		internal bool inPrefab => transform._parent == null ? prefab : transform._parent.go.inPrefab;
		internal bool live => activeInHierarchy && !inPrefab;

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			_activeSelf = value;
			Propagate();
		}

		internal void Propagate()
		{
			foreach (var c in components.ToArray()) c.Refresh();
			foreach (var t in transform.children.ToArray()) t.go.Propagate();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		internal Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			c.Refresh();
			return c;
		}

		// On a blank object a missing component is added (concrete component types only).
		internal T Missing<T>()
		{
			var t = typeof(T);
			return blank && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract ? (T)(object)AddComponent(t) : default;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T t) return t;
			return Missing<T>();
		}
		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (var c in components) if (c is T t) found.Add(t);
			return found.ToArray();
		}

		internal void Collect<T>(List<T> found, bool includeInactive, bool first)
		{
			if (includeInactive || activeInHierarchy)
				foreach (var c in components) if (c is T t) { found.Add(t); if (first) return; }
			foreach (var ch in transform.children)
			{
				ch.go.Collect(found, includeInactive, first);
				if (first && found.Count > 0) return;
			}
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			foreach (var c in components.ToArray()) Engine.Send(c, methodName);
		}

		// An active object of that name, else a new blank root object of that name.
		public static GameObject Find(string name)
		{
			foreach (var o in Engine.all) if (o._name == name && o.live) return o;
			return new GameObject(name) { blank = true };
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform() { }

		// World values compose positions and euler angles only; scale does not enter the composition.
		public Vector3 localPosition { get; set; }
		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}
		public Quaternion localRotation { get; set; }
		public Quaternion rotation
		{
			get => _parent == null ? localRotation : Quaternion.Euler(_parent.rotation.eulerAngles + localRotation.eulerAngles);
			set => localRotation = _parent == null ? value : Quaternion.Euler(value.eulerAngles - _parent.rotation.eulerAngles);
		}
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent
		{
			get
			{
				if (_parent == null && go.blank)
				{
					var p = new GameObject(go._name + " parent") { blank = true, prefab = go.prefab };
					go.prefab = false;
					Attach(p.transform);
				}
				return _parent;
			}
			// Keeps the world position and rotation, as Unity does.
			set
			{
				if (ReferenceEquals(value, _parent)) return;
				var wpos = position;
				var wrot = rotation;
				Attach(value);
				position = wpos;
				rotation = wrot;
				go.Propagate();
			}
		}

		void Attach(Transform p)
		{
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
		}

		public Transform FindChild(string name)
		{
			var t = this;
			foreach (var part in name.Split('/'))
			{
				var next = t.children.Find(c => c.go._name == part);
				if (next == null)
				{
					if (!t.go.blank) return null;
					next = new GameObject(part) { blank = true }.transform;
					next.Attach(t);
				}
				t = next;
			}
			return t;
		}

		public Transform GetChild(int index)
		{
			while (go.blank && children.Count <= index) new GameObject(go._name + " child") { blank = true }.transform.Attach(this);
			return children[index];
		}

		public void Translate(Vector3 translation) => localPosition += translation;
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
