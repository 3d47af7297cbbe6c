// Stands in for the PreviewLabs PlayerPrefs plugin: saved settings in PlayerPrefs.txt under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	/// <summary>
	/// Keys and values live in memory; Flush writes them to the file. The file holds one entry a
	/// line: key, type and value separated by tabs, with backslash, tab and line breaks escaped.
	/// The values are read again whenever persistentDataPath names another folder.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FILE_NAME = "PlayerPrefs.txt";

		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string loadedFolder;

		public static string GetString(string key)
		{
			object value = GetValue(key);
			return value is string ? (string)value : "";
		}

		public static int GetInt(string key)
		{
			object value = GetValue(key);
			return value is int ? (int)value : 0;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object value = GetValue(key);
			return value is float ? (float)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Load();
			prefs[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			Load();
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			Load();
			prefs[key] = value;
		}

		public static void DeleteKey(string key)
		{
			Load();
			prefs.Remove(key);
		}

		public static void Flush()
		{
			Load();
			StringBuilder builder = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in prefs)
			{
				string type;
				string text;
				if (pair.Value is int)
				{
					type = "int";
					text = ((int)pair.Value).ToString(CultureInfo.InvariantCulture);
				}
				else if (pair.Value is float)
				{
					type = "float";
					text = ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture);
				}
				else
				{
					type = "string";
					text = (string)pair.Value;
				}
				builder.Append(Escape(pair.Key)).Append('\t').Append(type).Append('\t').Append(Escape(text)).Append('\n');
			}

			Directory.CreateDirectory(loadedFolder);
			File.WriteAllText(Path.Combine(loadedFolder, FILE_NAME), builder.ToString(), new UTF8Encoding(false));
		}

		static object GetValue(string key)
		{
			Load();
			object value;
			prefs.TryGetValue(key, out value);
			return value;
		}

		static void Load()
		{
			string folder = UnityEngine.Application.persistentDataPath;
			if (folder == loadedFolder)
			{
				return;
			}

			loadedFolder = folder;
			prefs = new Dictionary<string, object>();

			string path = Path.Combine(folder, FILE_NAME);
			if (!File.Exists(path))
			{
				return;
			}

			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] fields = line.Split('\t');
				if (fields.Length != 3)
				{
					continue;
				}

				string key = Unescape(fields[0]);
				string text = Unescape(fields[2]);
				if (fields[1] == "int")
				{
					prefs[key] = int.Parse(text, CultureInfo.InvariantCulture);
				}
				else if (fields[1] == "float")
				{
					prefs[key] = float.Parse(text, CultureInfo.InvariantCulture);
				}
				else
				{
					prefs[key] = text;
				}
			}
		}

		static string Escape(string text)
		{
			return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string text)
		{
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c != '\\' || i + 1 == text.Length)
				{
					builder.Append(c);
					continue;
				}

				i++;
				switch (text[i])
				{
					case 't': builder.Append('\t'); break;
					case 'n': builder.Append('\n'); break;
					case 'r': builder.Append('\r'); break;
					default: builder.Append(text[i]); break;
				}
			}
			return builder.ToString();
		}
	}
}
