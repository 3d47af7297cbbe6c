// Part of the Unity engine stand-in: copies object trees for Instantiate and for nested prefab templates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly EngineAssembly = typeof(Object).Assembly;

		/// <summary>Clones into the scene, names the clone "name(Clone)", places it and wakes it.</summary>
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : original as GameObject;
			if (source == null) throw new ArgumentException("Only GameObjects and components can be instantiated here.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = Copy(source, map, false);
			clone.name = source.name + "(Clone)";
			clone.transform.localPos = position;
			clone.transform.localRot = rotation;
			if (clone.activeInHierarchy) Engine.AwakeTree(clone);
			return comp != null ? (Object)map[comp] : clone;
		}

		/// <summary>A copy of a template that is itself a template: not in the scene, not woken, same name.</summary>
		internal static GameObject CopyTemplate(GameObject template)
		{
			return Copy(template, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance), true);
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map, bool template)
		{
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
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.owner = go;
				go.components.Add(cc);
				map[c] = cc;
				sources.Add(c);
				MonoBehaviour mb = cc as MonoBehaviour;
				if (mb != null && !template) Engine.Register(mb);
			}
			foreach (Transform child in st.children)
			{
				if (!child.destroyed) CopyTree(child.owner, t, map, template, sources);
			}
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
				if (!engine && t.Assembly == EngineAssembly) break;
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					object value;
					if (CopyValue(f.GetValue(src), map, engine, 0, out value)) f.SetValue(dst, value);
				}
			}
		}

		/// <summary>False when the value is of a kind that is not serialized (the field keeps its initial value).</summary>
		static bool CopyValue(object v, Dictionary<Object, Object> map, bool engine, int depth, out object result)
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
			if (engine || depth > 6) return false;
			Type type = v.GetType();
			if (type.IsArray)
			{
				Array src = (Array)v;
				Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					object e;
					if (CopyValue(src.GetValue(i), map, false, depth + 1, out e)) dst.SetValue(e, i);
				}
				result = dst;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList dst = (IList)Activator.CreateInstance(type);
				foreach (object item in src)
				{
					object e;
					dst.Add(CopyValue(item, map, false, depth + 1, out e) ? e : null);
				}
				result = dst;
				return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly)
			{
				object dst = RuntimeHelpers.GetUninitializedObject(type);
				ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (ctor != null) dst = ctor.Invoke(null);
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(Fields))
					{
						if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral) continue;
						if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
						object value;
						if (CopyValue(f.GetValue(v), map, false, depth + 1, out value)) f.SetValue(dst, value);
					}
				}
				result = dst;
				return true;
			}
			return false;
		}
	}
}
