// Part of the Unity engine stand-in: reads prefab files (Resources/<path>.json) into template GameObjects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Turns Resources/&lt;path&gt;.json trees into cached template GameObjects that are not in the
	/// scene. Unity loads serialized prefab assets; this reader understands only this JSON layout
	/// of name, active flag, transform, components, children and nested "prefab" references.
	/// </summary>
	internal static class PrefabLoader
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static void Reset() { templates.Clear(); }

		/// <summary>The cached template for the path, or null when there is no such file.</summary>
		internal static GameObject Load(string path)
		{
			GameObject template;
			if (templates.TryGetValue(path, out template)) return template;
			string file = FindFile(path);
			if (file == null) return null;
			JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), options))
			{
				List<Action<GameObject>> references = new List<Action<GameObject>>();
				template = Build(doc.RootElement, null, path, references);
				foreach (Action<GameObject> resolve in references) resolve(template);
			}
			templates[path] = template;
			return template;
		}

		static string FindFile(string path)
		{
			foreach (string dir in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			{
				string file = Path.Combine(dir, "Resources", path + ".json");
				if (File.Exists(file)) return file;
			}
			return null;
		}

		static GameObject Build(JsonElement node, Transform parent, string path, List<Action<GameObject>> references)
		{
			GameObject go = null;
			JsonElement value;
			if (node.TryGetProperty("prefab", out value))
			{
				GameObject nested = Load(value.GetString());
				if (nested == null) Debug.LogError("Prefab " + path + ": no prefab " + value.GetString());
				else go = Cloner.CopyTemplate(nested);
			}
			if (go == null) go = new GameObject("GameObject", true);
			if (node.TryGetProperty("name", out value)) go.name = value.GetString();
			if (node.TryGetProperty("active", out value)) go.activeSelfFlag = value.GetBoolean();
			Transform t = go.transformComponent;
			if (node.TryGetProperty("position", out value)) t.localPos = ToVector3(value);
			if (node.TryGetProperty("rotation", out value)) t.localRot = Quaternion.Euler(ToVector3(value));
			if (node.TryGetProperty("scale", out value)) t.localScl = ToVector3(value);
			if (parent != null) t.SetParent(parent, false);
			if (node.TryGetProperty("components", out value))
			{
				foreach (JsonElement entry in value.EnumerateArray()) AddComponent(go, entry, path, references);
			}
			if (node.TryGetProperty("children", out value))
			{
				foreach (JsonElement child in value.EnumerateArray()) Build(child, go.transformComponent, path, references);
			}
			return go;
		}

		/// <summary>On a nested prefab an existing component of the type is reused, so the node overrides its values.</summary>
		static void AddComponent(GameObject go, JsonElement entry, string path, List<Action<GameObject>> references)
		{
			string typeName = entry.GetProperty("type").GetString();
			Type type = FindType(typeName);
			if (type == null)
			{
				Debug.LogError("Prefab " + path + ": unknown component type " + typeName);
				return;
			}
			Component c = go.GetComponent(type);
			if (c == null || c.GetType() != type) c = go.AddComponent(type);
			foreach (JsonProperty p in entry.EnumerateObject())
			{
				if (p.Name != "type") SetMember(c, p.Name, p.Value.Clone(), path, references);
			}
		}

		static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in new[] { typeof(Object).Assembly, Assembly.Load("Assembly-CSharp") })
			{
				foreach (Type t in a.GetTypes())
				{
					if (t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
					{
						types[name] = t;
						return t;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Any field or writable property with the name is set, private or not. Unity fills only
		/// public and [SerializeField] fields.
		/// </summary>
		static void SetMember(Component c, string name, JsonElement json, string path, List<Action<GameObject>> references)
		{
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Members);
				if (f != null)
				{
					Assign(f.FieldType, json, path, references, v => f.SetValue(c, v));
					return;
				}
				PropertyInfo p = t.GetProperty(name, Members);
				if (p != null && p.CanWrite)
				{
					Assign(p.PropertyType, json, path, references, v => p.SetValue(c, v));
					return;
				}
			}
			Debug.LogError("Prefab " + path + ": " + c.GetType().Name + " has no member " + name);
		}

		/// <summary>Object references name objects in the same prefab, so they are set once the whole tree exists.</summary>
		static void Assign(Type type, JsonElement json, string path, List<Action<GameObject>> references, Action<object> set)
		{
			if (RefersToObject(type))
			{
				references.Add(root => set(Convert(type, json, root, path)));
			}
			else
			{
				set(Convert(type, json, null, path));
			}
		}

		static bool RefersToObject(Type type)
		{
			return type == typeof(GameObject) || type == typeof(GameObject[]);
		}

		/// <summary>
		/// Only arrays, float, int, bool, string, Vector3, GameObject names and Resources assets
		/// convert; any other type throws. A GameObject name resolves to the first depth-first
		/// match in the prefab. A component-typed field goes to Resources.Load and so gets null,
		/// whereas Unity prefabs can reference components.
		/// </summary>
		static object Convert(Type type, JsonElement json, GameObject root, string path)
		{
			if (type.IsArray)
			{
				Array array = Array.CreateInstance(type.GetElementType(), json.GetArrayLength());
				for (int i = 0; i < array.Length; i++) array.SetValue(Convert(type.GetElementType(), json[i], root, path), i);
				return array;
			}
			if (type == typeof(float)) return json.GetSingle();
			if (type == typeof(int)) return json.GetInt32();
			if (type == typeof(bool)) return json.GetBoolean();
			if (type == typeof(string)) return json.GetString();
			if (type == typeof(Vector3)) return ToVector3(json);
			if (type == typeof(GameObject))
			{
				GameObject target = FindByName(root, json.GetString());
				if (target == null) Debug.LogError("Prefab " + path + ": no object named " + json.GetString());
				return target;
			}
			if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(json.GetString(), type);
			throw new NotSupportedException("Prefab " + path + ": cannot set a value of type " + type.Name);
		}

		static GameObject FindByName(GameObject go, string name)
		{
			if (go.name == name) return go;
			foreach (Transform child in go.transformComponent.children)
			{
				GameObject found = FindByName(child.owner, name);
				if (found != null) return found;
			}
			return null;
		}

		static Vector3 ToVector3(JsonElement json)
		{
			return new Vector3(json[0].GetSingle(), json[1].GetSingle(), json[2].GetSingle());
		}
	}
}
