// Asset stand-in (not the real localization kit): LanguageManager reading plain key=value files shipped with the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SmartLocalization
{
	/// <summary>
	/// Holds the texts of one language at a time. Data: Languages/&lt;code&gt;.txt beside the game,
	/// UTF-8 lines "key=value" (split at the first '='; '#' lines and blank lines skipped; a literal
	/// \n in a value is a new line). Each file is read once, then kept.
	/// </summary>
	public class LanguageManager
	{
		static LanguageManager instance;
		readonly Dictionary<string, Dictionary<string, string>> loaded = new Dictionary<string, Dictionary<string, string>>();
		Dictionary<string, string> texts = new Dictionary<string, string>();

		/// <summary>Created on first use, with English loaded.</summary>
		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new LanguageManager();
					instance.ChangeLanguage("en");
				}
				return instance;
			}
		}

		/// <summary>An unknown code logs an error and keeps the current language.</summary>
		public void ChangeLanguage(string code)
		{
			if (!loaded.TryGetValue(code ?? "", out var found))
			{
				found = Load(code);
				if (found == null)
				{
					UnityEngine.Debug.LogError("LanguageManager: no language data for '" + code + "'");
					return;
				}
				loaded[code] = found;
			}
			texts = found;
		}

		/// <summary>The value in the current language, or null when the key is missing.</summary>
		public string GetTextValue(string key)
		{
			return key != null && texts.TryGetValue(key, out var value) ? value : null;
		}

		static Dictionary<string, string> Load(string code)
		{
			if (string.IsNullOrEmpty(code) || code.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || code.Contains(".."))
				return null;
			string path = Path.Combine(AppContext.BaseDirectory, "Languages", code + ".txt");
			if (!File.Exists(path))
				return null;
			var map = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				int eq = line.IndexOf('=');
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#") || eq < 0)
					continue;
				map[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			}
			return map;
		}
	}
}
