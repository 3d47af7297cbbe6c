// Part of the Unity engine stand-in: Application (language, save folder, OpenURL).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>English unless the host sets it.</summary>
		public static SystemLanguage systemLanguage { get; set; }

		/// <summary>PERSISTENT_DATA_PATH when set, else a PersistentData folder in the working folder; created on access.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>There is no browser: the URL is printed and logged.</summary>
		public static void OpenURL(string url)
		{
			Debug.Write("OpenURL: " + url);
		}

		static Application() { systemLanguage = SystemLanguage.English; }

		internal static void Reset() { systemLanguage = SystemLanguage.English; }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
		Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown,
	}
}
