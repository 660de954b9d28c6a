// Stand-in for the Unity engine (UnityEngine): renderers, meshes, text meshes and Resources; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] _materials = { new Material() };
		public bool enabled { get; set; } = true;
		// A unit box at the transform's position, sized by its localScale.
		public Bounds bounds => new Bounds(transform.position, transform.localScale);
		public Material[] materials { get => (Material[])_materials.Clone(); set => _materials = value; }
	}
	public class MeshRenderer : Renderer { }
	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}
	public sealed class Mesh : Object { }
	public class Material : Object { }
	public sealed class Font : Object { }
	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Font font { get; set; }
		public float characterSize { get; set; } = 1;
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public float lineSpacing { get; set; } = 1;
		public FontStyle fontStyle { get; set; }
		public Color color { get; set; } = Color.white;
	}
	public enum TextAnchor { UpperLeft }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal }
	public class Collider2D : Behaviour { }
	public class Camera : Behaviour { }

	public static class Resources
	{
		// Load gives a blank prefab per path, named after the last path part, active but outside the scene
		// (no messages, not found by Find); Instantiate copies it into the scene.
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		public static Object Load(string path)
		{
			if (!prefabs.TryGetValue(path, out var p) || !p)
				prefabs[path] = p = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { blank = true, prefab = true };
			return p;
		}
		public static T GetBuiltinResource<T>(string path) where T : Object
		{
			var r = (T)Activator.CreateInstance(typeof(T), true);
			r.name = path;
			return r;
		}
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}
	public class AsyncOperation { }
	public class ResourceRequest : AsyncOperation { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
