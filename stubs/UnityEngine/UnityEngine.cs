using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get => throw null; set => throw null; }
        public static Object Instantiate(Object original) => throw null;
        public static void Destroy(Object obj) => throw null;
        public static void DestroyImmediate(Object obj) => throw null;
        public static void DontDestroyOnLoad(Object target) => throw null;
        public static T FindObjectOfType<T>() where T : Object => throw null;
        public static implicit operator bool(Object exists) => throw null;
        public static bool operator ==(Object x, Object y) => throw null;
        public static bool operator !=(Object x, Object y) => throw null;
        public override bool Equals(object other) => throw null;
        public override int GetHashCode() => throw null;
    }
    public class Component : Object
    {
        public Transform transform => throw null;
        public GameObject gameObject => throw null;
        public T GetComponent<T>() => throw null;
        public T GetComponentInChildren<T>() => throw null;
        public T[] GetComponentsInChildren<T>() => throw null;
        public T GetComponentInParent<T>() => throw null;
        public void SendMessage(string methodName, SendMessageOptions options) => throw null;
    }
    public class Behaviour : Component
    {
        public bool enabled { get => throw null; set => throw null; }
    }
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => throw null;
        public static void print(object message) => throw null;
    }
    public sealed class GameObject : Object
    {
        public Transform transform => throw null;
        public bool activeInHierarchy => throw null;
        public bool activeSelf => throw null;
        public void SetActive(bool value) => throw null;
        public T GetComponent<T>() => throw null;
        public T AddComponent<T>() where T : Component => throw null;
        public static GameObject Find(string name) => throw null;
    }
    public class Transform : Component, IEnumerable
    {
        public Vector3 position { get => throw null; set => throw null; }
        public Vector3 localPosition { get => throw null; set => throw null; }
        public Quaternion rotation { get => throw null; set => throw null; }
        public Quaternion localRotation { get => throw null; set => throw null; }
        public Vector3 localScale { get => throw null; set => throw null; }
        public Transform parent { get => throw null; set => throw null; }
        public Transform FindChild(string name) => throw null;
        public Transform GetChild(int index) => throw null;
        public void Translate(Vector3 translation) => throw null;
        public IEnumerator GetEnumerator() => throw null;
    }
    public class Renderer : Component
    {
        public bool enabled { get => throw null; set => throw null; }
        public Bounds bounds => throw null;
        public Material[] materials { get => throw null; set => throw null; }
    }
    public class MeshRenderer : Renderer { }
    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get => throw null; set => throw null; }
    }
    public sealed class Mesh : Object { }
    public class Material : Object { }
    public sealed class Font : Object { }
    public sealed class TextMesh : Component
    {
        public string text { get => throw null; set => throw null; }
        public int fontSize { get => throw null; set => throw null; }
        public Font font { get => throw null; set => throw null; }
        public float characterSize { get => throw null; set => throw null; }
        public TextAnchor anchor { get => throw null; set => throw null; }
        public TextAlignment alignment { get => throw null; set => throw null; }
        public float lineSpacing { get => throw null; set => throw null; }
        public FontStyle fontStyle { get => throw null; set => throw null; }
        public Color color { get => throw null; set => throw null; }
    }
    public enum TextAnchor { }
    public enum TextAlignment { Left, Center, Right }
    public enum FontStyle { Normal }
    public class Collider2D : Behaviour { }
    public class Camera : Behaviour { }
    public struct Bounds
    {
        public Vector3 min => throw null;
        public Vector3 max => throw null;
    }
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => throw null;
        public float sqrMagnitude => throw null;
        public static Vector2 operator -(Vector2 a, Vector2 b) => throw null;
        public static Vector2 operator *(Vector2 a, float d) => throw null;
        public static implicit operator Vector3(Vector2 v) => throw null;
        public static implicit operator Vector2(Vector3 v) => throw null;
    }
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => throw null;
        public Vector3(float x, float y) => throw null;
        public static Vector3 zero => throw null;
        public Vector3 normalized => throw null;
        public static Vector3 operator +(Vector3 a, Vector3 b) => throw null;
        public static Vector3 operator -(Vector3 a, Vector3 b) => throw null;
        public static Vector3 operator *(Vector3 a, float d) => throw null;
    }
    public struct Quaternion
    {
        public Vector3 eulerAngles => throw null;
        public static Quaternion Euler(Vector3 euler) => throw null;
        public static bool operator ==(Quaternion lhs, Quaternion rhs) => throw null;
        public static bool operator !=(Quaternion lhs, Quaternion rhs) => throw null;
        public override bool Equals(object other) => throw null;
        public override int GetHashCode() => throw null;
    }
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) => throw null;
        public Color(float r, float g, float b) => throw null;
        public static Color clear => throw null;
        public static Color white => throw null;
        public static bool operator ==(Color lhs, Color rhs) => throw null;
        public static bool operator !=(Color lhs, Color rhs) => throw null;
        public override bool Equals(object other) => throw null;
        public override int GetHashCode() => throw null;
    }
    public static class Mathf
    {
        public static float Min(float a, float b) => throw null;
        public static float Max(float a, float b) => throw null;
        public static int Max(int a, int b) => throw null;
        public static float Sin(float f) => throw null;
        public static float Abs(float f) => throw null;
        public static int CeilToInt(float f) => throw null;
        public static int RoundToInt(float f) => throw null;
    }
    public static class Random
    {
        public static float Range(float min, float max) => throw null;
        public static int Range(int min, int max) => throw null;
    }
    public static class Debug
    {
        public static void Log(object message) => throw null;
        public static void LogWarning(object message) => throw null;
        public static void LogError(object message) => throw null;
    }
    public static class Resources
    {
        public static Object Load(string path) => throw null;
        public static T GetBuiltinResource<T>(string path) where T : Object => throw null;
        public static AsyncOperation UnloadUnusedAssets() => throw null;
    }
    public class AsyncOperation { }
    public class ResourceRequest : AsyncOperation { }
    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public static class Application
    {
        public static SystemLanguage systemLanguage => throw null;
        public static void OpenURL(string url) => throw null;
        public static string bundleIdentifier => throw null;
    }
    public enum SystemLanguage { }
    public static class Screen
    {
        public static bool fullScreen { get => throw null; set => throw null; }
    }
    public static class Input
    {
        public static bool GetKey(KeyCode key) => throw null;
    }
    public enum KeyCode { A, C, E, H, T, Escape }
    public enum SendMessageOptions { DontRequireReceiver }
    public sealed class WWW
    {
        public static string EscapeURL(string s) => throw null;
    }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    public class AndroidJavaObject
    {
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => throw null;
        public FieldType GetStatic<FieldType>(string fieldName) => throw null;
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) => throw null;
    }
    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser => throw null;
        public static void ShowAchievementsUI() => throw null;
        public static void LoadAchievements(Action<SocialPlatforms.IAchievement[]> callback) => throw null;
    }
}
