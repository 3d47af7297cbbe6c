// Part of the Unity engine stand-in: Resources.Load (prefab templates from Resources/<path>.json; blank art placeholders).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> art = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>
		/// A prefab gives its template GameObject (not in the scene; Instantiate it). Texture,
		/// Texture2D, AudioClip and GUISkin give a blank placeholder named after the path's last
		/// segment. Anything else missing gives null.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			if (typeof(Texture).IsAssignableFrom(type) || type == typeof(AudioClip) || type == typeof(GUISkin))
			{
				return Placeholder(path, type);
			}
			GameObject template = PrefabLoader.Load(path);
			if (template == null) return null;
			if (type == typeof(Object) || type == typeof(GameObject)) return template;
			if (typeof(Component).IsAssignableFrom(type)) return template.GetComponent(type);
			return null;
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
