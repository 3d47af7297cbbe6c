// Part of the Unity engine stand-in: UnityEngine.Object (names, identity, destroy, instantiate, find).
using System;

namespace UnityEngine
{
	public class Object
	{
		static int lastInstanceId;

		readonly int instanceId = ++lastInstanceId;
		string objectName = string.Empty;

		/// <summary>Set once the object is really gone; such an object compares equal to null.</summary>
		internal bool destroyed;
		/// <summary>Set by Destroy until the end of the frame.</summary>
		internal bool destroyPending;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return objectName; }
		internal virtual void SetName(string value) { objectName = value; }

		public int GetInstanceID() { return instanceId; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if ((object)o == null && other != null) return false;
			return this == o;
		}

		public override int GetHashCode() { return instanceId; }

		/// <summary>Removes the object at the end of the frame. Null or destroyed objects are ignored.</summary>
		public static void Destroy(Object obj)
		{
			if (IsNull(obj) || obj.destroyPending) return;
			obj.destroyPending = true;
			Engine.pendingDestroys.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			obj.DestroyNow();
		}

		internal virtual void DestroyNow() { destroyed = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			return Cloner.Instantiate((GameObject)original, position, rotation);
		}

		/// <summary>First live component of the type on an active scene object, or null.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}
	}
}
