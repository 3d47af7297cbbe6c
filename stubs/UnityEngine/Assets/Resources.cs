// Part of the Unity engine stand-in: Resources.Load (prefab templates from Resources/<path>.json; blank art placeholders).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> art = new Dictionary<string, Object>();

		/// <summary>
		/// A GameObject gives the prefab's template (not in the scene; Instantiate it), or null when
		/// there is no such file. Texture, Texture2D, AudioClip and GUISkin give a blank placeholder
		/// named after the path's last segment. Anything else gives null.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			if (typeof(Texture).IsAssignableFrom(type) || type == typeof(AudioClip) || type == typeof(GUISkin))
			{
				return Placeholder(path, type);
			}
			return type == typeof(GameObject) ? PrefabLoader.Load(path) : null;
		}

		static Object Placeholder(string path, Type type)
		{
			string kind = type == typeof(AudioClip) ? "clip" : type == typeof(GUISkin) ? "skin" : "texture";
			string key = kind + ":" + path;
			Object asset;
			if (art.TryGetValue(key, out asset)) return asset;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (kind == "clip") asset = new AudioClip(name);
			else if (kind == "skin") asset = new GUISkin();
			else asset = new Texture2D(1, 1);
			asset.name = name;
			art[key] = asset;
			return asset;
		}

		internal static void Reset()
		{
			art.Clear();
			PrefabLoader.Reset();
		}
	}
}
