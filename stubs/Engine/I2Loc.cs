// Stand-in for the I2 Localization runtime (I2.Loc): terms read from the TextAsset "I2Languages" (CSV: Key,Type,Desc,<language>...).
// A missing term translates to the term itself; an empty cell falls back to the first language's text, then to the term.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
	[Serializable]
	public struct LocalizedString
	{
		public string mTerm;
		public LocalizedString(string term) { mTerm = term; }
		public static implicit operator string(LocalizedString s) { return LocalizationManager.GetTermTranslation(s.mTerm); }
		public static implicit operator LocalizedString(string term) { return new LocalizedString(term); }
		public override string ToString() { return LocalizationManager.GetTermTranslation(mTerm); }
	}

	/// <summary>
	/// Empty in this stub, whereas the I2 class is a component that holds a source's terms and
	/// languages.
	/// </summary>
	public class LanguageSource { }

	public static class LocalizationManager
	{
		static List<string> languages;
		static Dictionary<string, List<string>> terms;
		static string current;

		// The system language's column if the file has it, else the first language column.
		public static string CurrentLanguage
		{
			get { Load(); return current; }
			set { Load(); current = languages.Find(l => string.Equals(l, value, StringComparison.OrdinalIgnoreCase)) ?? value; }
		}

		public static bool HasLanguage(string language)
		{
			Load();
			return language != null && languages.Exists(l => string.Equals(l, language, StringComparison.OrdinalIgnoreCase));
		}

		public static bool IsRight2Left
		{
			get { string c = CurrentLanguage; return c == "Arabic" || c == "Hebrew" || c == "Persian" || c == "Urdu"; }
		}

		/// <summary>
		/// The RTL arguments are ignored, so right-to-left text comes back unchanged, whereas I2
		/// reshapes it for display when FixForRTL is true.
		/// </summary>
		public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true)
		{
			Load();
			if (Term == null || !terms.TryGetValue(Term, out List<string> row)) return Term;
			string text = Cell(row, languages.IndexOf(current));
			if (string.IsNullOrEmpty(text)) text = Cell(row, 0);
			return string.IsNullOrEmpty(text) ? Term : text;
		}

		static string Cell(List<string> row, int language)
		{
			return language >= 0 && language + 3 < row.Count ? row[language + 3] : null;
		}

		internal static void ResetState() { languages = null; terms = null; current = null; }

		static void Load()
		{
			if (languages != null) return;
			languages = new List<string>();
			terms = new Dictionary<string, List<string>>();
			current = "";
			TextAsset asset = Resources.Load<TextAsset>("I2Languages");
			if (asset == null) return;
			List<List<string>> rows = ParseCsv(asset.text);
			if (rows.Count == 0) return;
			for (int i = 3; i < rows[0].Count; i++)
			{
				string name = rows[0][i].Trim();
				int bracket = name.IndexOf(" [", StringComparison.Ordinal);
				languages.Add(bracket > 0 ? name.Substring(0, bracket) : name);
			}
			for (int r = 1; r < rows.Count; r++)
				if (rows[r].Count > 0 && rows[r][0].Length > 0) terms[rows[r][0]] = rows[r];
			string system = Application.systemLanguage.ToString();
			current = languages.Find(l => string.Equals(l, system, StringComparison.OrdinalIgnoreCase)) ?? (languages.Count > 0 ? languages[0] : "");
		}

		// Comma-separated, fields may be quoted ("" is a quote; quoted fields may hold commas and line breaks).
		static List<List<string>> ParseCsv(string text)
		{
			List<List<string>> rows = new List<List<string>>();
			List<string> row = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false, any = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quoted)
				{
					if (c != '"') field.Append(c);
					else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
					else quoted = false;
				}
				else if (c == '"') { quoted = true; any = true; }
				else if (c == ',') { row.Add(field.ToString()); field.Clear(); any = true; }
				else if (c == '\n' || c == '\r')
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
					if (any || field.Length > 0) { row.Add(field.ToString()); rows.Add(row); }
					row = new List<string>();
					field.Clear();
					any = false;
				}
				else { field.Append(c); any = true; }
			}
			if (any || field.Length > 0) { row.Add(field.ToString()); rows.Add(row); }
			return rows;
		}
	}
}
