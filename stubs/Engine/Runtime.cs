// Stand-in for UnityEngine's Time, Debug, Screen, Application and Input (values set by Host; Debug writes to a TextWriter).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Debug
	{
		// Where every message goes; Console.Error unless the host sets it.
		public static TextWriter Output = Console.Error;

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception e) { LogError(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace); }

		static void Write(string prefix, object message)
		{
			Output?.WriteLine(prefix + (message?.ToString() ?? "Null"));
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Path.GetTempPath(), "SlicesData");
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { if (dataPath != value) { dataPath = value; PlayerPrefs.Reload(); } }
		}
		public static bool isEditor = true;
		public static bool isPlaying = true;
		public static string productName = "Slices";
		public static string version = "1.0";
		public static SystemLanguage systemLanguage = Language(CultureInfo.CurrentUICulture);
		public static bool quitRequested;
		public static string lastURL;

		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { lastURL = url; Debug.Log("OpenURL " + url); }

		// The process's UI language, as Unity reads the system's; the invariant culture (LANG=C) counts as English.
		static SystemLanguage Language(CultureInfo culture)
		{
			switch (culture.TwoLetterISOLanguageName)
			{
				case "en":
				case "iv": return SystemLanguage.English;
				case "fr": return SystemLanguage.French;
				case "ru": return SystemLanguage.Russian;
				case "es": return SystemLanguage.Spanish;
				default: return SystemLanguage.Unknown;
			}
		}
	}

	// The host presses a key for one frame (Host.PressKey).
	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> next = new HashSet<KeyCode>();
		public static bool multiTouchEnabled = true;
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}
}
