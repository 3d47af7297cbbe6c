// Part of the Unity engine stand-in: copies object trees for Instantiate and for nested prefab templates.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly EngineAssembly = typeof(Object).Assembly;

		/// <summary>Clones into the scene, names the clone "name(Clone)", places it and wakes it.</summary>
		internal static GameObject Instantiate(GameObject source, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Copy(source, false);
			clone.name = source.name + "(Clone)";
			clone.transform.localPos = position;
			clone.transform.localRot = rotation;
			if (clone.activeInHierarchy) Engine.AwakeTree(clone);
			return clone;
		}

		/// <summary>A copy of a template that is itself a template: not in the scene, not woken, same name.</summary>
		internal static GameObject CopyTemplate(GameObject template)
		{
			return Copy(template, true);
		}

		static GameObject Copy(GameObject source, bool template)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject clone = CopyTree(source, null, map, template, sources);
			foreach (Component src in sources) CopyFields(src, (Component)map[src], map);
			return clone;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, bool template, List<Component> sources)
		{
			GameObject go = new GameObject(source.name, template);
			go.activeSelfFlag = source.activeSelfFlag;
			map[source] = go;
			Transform st = source.transformComponent;
			Transform t = go.transformComponent;
			t.localPos = st.localPos;
			t.localRot = st.localRot;
			t.localScl = st.localScl;
			map[st] = t;
			if (parent != null) t.SetParent(parent, false);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.owner = go;
				go.components.Add(cc);
				map[c] = cc;
				sources.Add(c);
				MonoBehaviour mb = cc as MonoBehaviour;
				if (mb != null && !template) Engine.Register(mb);
			}
			foreach (Transform child in st.children) CopyTree(child.owner, t, map, template, sources);
			return go;
		}

		/// <summary>
		/// Engine components: every field declared below Component/Behaviour/MonoBehaviour.
		/// Scripts: public and [SerializeField] fields. [NonSerialized] and readonly fields are skipped.
		/// </summary>
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			Behaviour sb = src as Behaviour;
			if (sb != null) ((Behaviour)dst).isEnabled = sb.isEnabled;
			bool engine = src.GetType().Assembly == EngineAssembly;
			for (Type t = src.GetType(); t != null; t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component)) break;
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					object value;
					if (CopyValue(f.GetValue(src), map, out value)) f.SetValue(dst, value);
				}
			}
		}

		/// <summary>False when the value is of a kind that is not serialized (the field keeps its initial value).</summary>
		static bool CopyValue(object v, Dictionary<Object, Object> map, out object result)
		{
			result = v;
			if (v == null || v is string || v.GetType().IsValueType) return true;
			Object o = v as Object;
			if ((object)o != null)
			{
				Object mapped;
				if (map.TryGetValue(o, out mapped)) result = mapped;
				return true;
			}
			UnityEventBase ev = v as UnityEventBase;
			if (ev != null)
			{
				result = ev.CopyListeners();
				return true;
			}
			Array src = v as Array;
			if (src == null) return false;
			Array dst = Array.CreateInstance(src.GetType().GetElementType(), src.Length);
			for (int i = 0; i < src.Length; i++)
			{
				object e;
				if (CopyValue(src.GetValue(i), map, out e)) dst.SetValue(e, i);
			}
			result = dst;
			return true;
		}
	}
}
