using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player's side of the host: boots the game, takes one typed command a line, runs frames
/// after it and prints what is on screen.
/// </summary>
public static class Shell
{
	// Frames run after every command, so taps, tweens and short delays settle.
	public const float SettleSeconds = 0.5f;

	// The store's answers to a paid purchase and what they grant: no button reaches them.
	static readonly string[] StoreAnswers = { "ClickBuyItem0", "ClickBuyItem1", "ClickBuyItem2", "ClickBuyItem3",
		"ClickNoAds", "SetNoAds", "Subscrive", "RegisterAsPremium", "AddDiamonds" };

	public static void Boot(string dataDir, int width, int height)
	{
		Host.Reset();
		Directory.CreateDirectory(dataDir);
		Application.persistentDataPath = dataDir;
		Screen.width = width;
		Screen.height = height;
		Scenes.Register();
		Host.LoadFirstScene("Loader");
		Host.Run(SettleSeconds);
	}

	public static string Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return string.Empty;
		string scene = SceneManager.GetActiveScene().name;
		string output = string.Empty;
		switch (words[0])
		{
			case "tap":
				GameObject target = GameObject.Find(Rest(words, 1));
				if (target == null)
					return "no active object " + Rest(words, 1) + "\n";
				Host.Tap(target);
				Host.Run(SettleSeconds);
				break;
			case "click":
				if (words.Length < 3)
					return "usage: click NAME METHOD [ARG]\n";
				GameObject button = GameObject.Find(words[1]) ?? Find(words[1]);
				if (button == null)
					return "no object " + words[1] + "\n";
				if (StoreAnswers.Contains(words[2]))
					return words[2] + " is the store's answer to a paid purchase, or what it grants: only the store calls it\n";
				if (words.Length > 3)
					button.SendMessage(words[2], Argument(Rest(words, 3)));
				else
					button.SendMessage(words[2]);
				Host.Run(SettleSeconds);
				break;
			case "key":
				if (words.Length < 2 || words[1] != "escape")
					return "usage: key escape\n";
				Host.PressKey(KeyCode.Escape);
				Host.Run(SettleSeconds);
				break;
			case "wait":
				float seconds;
				if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					return "usage: wait SECONDS\n";
				Host.Run(seconds);
				break;
			case "show":
				return Show(Rest(words, 1));
			case "list":
				return List();
			default:
				return "commands: tap NAME, click NAME METHOD [ARG], key escape, wait SECONDS, show NAME, list, quit\n";
		}
		if (SceneManager.GetActiveScene().name != scene)
			output += "scene: " + SceneManager.GetActiveScene().name + "\n";
		if (Application.quitRequested)
			output += "the game quit\n";
		return output;
	}

	static string Rest(string[] words, int from)
	{
		return string.Join(" ", words.Skip(from));
	}

	static object Argument(string text)
	{
		int i;
		float f;
		bool b;
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		if (bool.TryParse(text, out b))
			return b;
		return text;
	}

	// Any live object by name, active ones first; show and click also reach hidden ones.
	static GameObject Find(string name)
	{
		return Host.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
	}

	static string Show(string name)
	{
		GameObject go = Find(name);
		if (go == null)
			return "no object " + name + "\n";
		StringBuilder sb = new StringBuilder();
		sb.Append(name).Append(go.activeInHierarchy ? " (active)" : " (hidden)").Append(" at ").Append(go.transform.position)
			.Append(" scale ").Append(go.transform.localScale).Append('\n');
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform)
				continue;
			sb.Append("  ").Append(c.GetType().Name).Append(':');
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(UnityEngine.Object)))
				sb.Append(' ').Append(f.Name).Append('=').Append(Format(f.GetValue(c)));
			foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (p.CanRead && p.GetIndexParameters().Length == 0)
					sb.Append(' ').Append(p.Name).Append('=').Append(Format(p.GetValue(c)));
			sb.Append('\n');
		}
		return sb.ToString();
	}

	static string Format(object value)
	{
		if (value == null || (value is UnityEngine.Object && (UnityEngine.Object)value == null))
			return "null";
		if (value is string)
			return "\"" + value + "\"";
		if (value is UnityEngine.Object)
			return ((UnityEngine.Object)value).name;
		if (value is IEnumerable)
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static string List()
	{
		StringBuilder sb = new StringBuilder("scene: " + SceneManager.GetActiveScene().name + "\n");
		foreach (GameObject go in Host.Objects.Where(o => o.transform.parent == null && o.activeSelf))
			ListTree(go.transform, 0, sb);
		return sb.ToString();
	}

	static void ListTree(Transform t, int depth, StringBuilder sb)
	{
		sb.Append(new string(' ', depth * 2)).Append(t.gameObject.name).Append('\n');
		for (int i = 0; i < t.childCount && depth < 2; i++)
			if (t.GetChild(i).gameObject.activeSelf)
				ListTree(t.GetChild(i), depth + 1, sb);
	}
}
