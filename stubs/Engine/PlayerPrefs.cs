// Stand-in for UnityEngine.PlayerPrefs: kept as JSON in <persistentDataPath>/PlayerPrefs.txt, written on each change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Reload() { store = null; }

		static Store S
		{
			get
			{
				if (store != null) return store;
				store = new Store();
				try
				{
					if (File.Exists(FilePath)) store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) ?? new Store();
				}
				catch (JsonException e) { Debug.LogWarning("PlayerPrefs file unreadable: " + e.Message); }
				return store;
			}
		}

		/// <summary>
		/// Each Set and DeleteAll rewrites the whole file at once. Unity instead keeps changes in
		/// memory until PlayerPrefs.Save or a normal quit.
		/// </summary>
		static void Write() { File.WriteAllText(FilePath, JsonSerializer.Serialize(S)); }
		static void Remove(string key) { S.ints.Remove(key); S.strings.Remove(key); }

		public static int GetInt(string key, int defaultValue = 0) { return S.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return S.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Remove(key); S.ints[key] = value; Write(); }
		public static void SetString(string key, string value) { Remove(key); S.strings[key] = value; Write(); }
		public static bool HasKey(string key) { return S.ints.ContainsKey(key) || S.strings.ContainsKey(key); }
		public static void DeleteAll() { store = new Store(); Write(); }
	}
}
