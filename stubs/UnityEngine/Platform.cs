// Stand-in for the Unity engine (UnityEngine): the device side (Application, Screen, WWW, Android, Social).
using System;
using System.IO;
using System.Net;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Application
	{
		// The device's language: the environment variable SYSTEM_LANGUAGE (a SystemLanguage name), default English.
		public static SystemLanguage systemLanguage { get; set; } =
			Enum.TryParse(Environment.GetEnvironmentVariable("SYSTEM_LANGUAGE"), out SystemLanguage l) ? l : SystemLanguage.English;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static string bundleIdentifier => "com.example.game";
		// A folder given by the environment variable PERSISTENT_DATA_PATH, default ./savedata; made when missing.
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = "./savedata";
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, ChineseSimplified, ChineseTraditional }
	public static class Screen
	{
		public static bool fullScreen { get; set; } = true;
	}
	public sealed class WWW
	{
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public class AndroidJavaObject
	{
		// Only moveTaskToBack does something: the app goes to the background.
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			if (methodName == "moveTaskToBack") Console.WriteLine("Android: the app went to the background (moveTaskToBack)");
			return default;
		}
		public FieldType GetStatic<FieldType>(string fieldName) => new AndroidJavaObject() is FieldType f ? f : default;
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}

	// Sign-in stand-in: the user is never authenticated and sign-in is refused.
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated => false;
			public void Authenticate(Action<bool> callback) => callback(false);
		}
		public static ILocalUser localUser { get; } = new LocalUser();
		public static void ShowAchievementsUI() => Console.WriteLine("Social: achievements UI");
		public static void LoadAchievements(Action<IAchievement[]> callback) => callback(new IAchievement[0]);
	}
}
