// Part of the Unity engine stand-in: finds and calls script methods by name (messages, Invoke, lifecycle).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class ScriptMethods
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static readonly MethodInfo[] none = new MethodInfo[0];

		/// <summary>
		/// The methods of that name declared on the most derived script type that declares any,
		/// private ones included. Engine base classes are not searched.
		/// </summary>
		internal static MethodInfo[] Find(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!cache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				cache[type] = byName;
			}
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			found = none;
			for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				List<MethodInfo> list = new List<MethodInfo>();
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
				}
				if (list.Count > 0)
				{
					found = list.ToArray();
					break;
				}
			}
			byName[name] = found;
			return found;
		}

		internal static MethodInfo FindParameterless(Type type, string name)
		{
			foreach (MethodInfo m in Find(type, name))
			{
				if (m.GetParameters().Length == 0) return m;
			}
			return null;
		}

		/// <summary>
		/// Calls the named method on the behaviour. With a value, a one-parameter method that takes
		/// it is preferred, else a parameterless one is called. An IEnumerator result is started as a
		/// coroutine. Returns false when the behaviour has no such method.
		/// </summary>
		internal static bool Call(MonoBehaviour target, string name, object value, bool hasValue)
		{
			MethodInfo[] methods = Find(target.GetType(), name);
			if (methods.Length == 0) return false;
			MethodInfo chosen = null;
			object[] args = null;
			if (hasValue)
			{
				foreach (MethodInfo m in methods)
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length != 1) continue;
					Type pt = ps[0].ParameterType;
					if (value == null ? !pt.IsValueType : pt.IsInstanceOfType(value))
					{
						chosen = m;
						args = new object[] { value };
						break;
					}
				}
			}
			if (chosen == null)
			{
				foreach (MethodInfo m in methods)
				{
					if (m.GetParameters().Length == 0)
					{
						chosen = m;
						args = new object[0];
						break;
					}
				}
			}
			if (chosen == null)
			{
				Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name
					+ ": no overload fits the given arguments.");
				return true;
			}
			object result = Invoke(target, chosen, args);
			IEnumerator routine = result as IEnumerator;
			if (routine != null) target.StartCoroutine(routine);
			return true;
		}

		/// <summary>Calls the method; an exception is logged as Unity logs it, and the caller goes on.</summary>
		internal static object Invoke(object target, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}
	}
}
