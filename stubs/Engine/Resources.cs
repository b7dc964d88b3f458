// Stand-in for UnityEngine.Resources and its asset types: TextAssets from files, prefabs registered by Host, blank art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// TextAsset: <AppContext.BaseDirectory>/Resources/<path>.<any extension>; GameObject: a registered prefab;
		// other asset types: a blank placeholder named after the path's last part, the same object for the same path.
		public static Object Load(string path, Type type)
		{
			if (type == typeof(GameObject))
			{
				prefabs.TryGetValue(path, out GameObject prefab);
				return prefab;
			}
			if (type == typeof(TextAsset))
				return LoadText(path);
			if (typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return null;
			string key = type.FullName + ":" + path;
			if (!placeholders.TryGetValue(key, out Object o))
			{
				o = (Object)Activator.CreateInstance(type, true);
				o.objName = Path.GetFileName(path);
				placeholders[key] = o;
			}
			return o;
		}

		static TextAsset LoadText(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
				if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full))
					return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
			return null;
		}
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	// Art and sound assets: blank, only a name.
	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }
}
