// Part of the Unity engine stand-in: GameObject (components, activity, messages, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds the component list and active flag, runs Awake when the object becomes active or gets
	/// a script, and walks the Transform tree for searches and destruction. Unity also calls
	/// OnEnable and OnDisable on these paths; this stub never does.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform transformComponent;
		internal bool activeSelfFlag = true;
		/// <summary>Prefab templates loaded by Resources are not in the scene and never wake.</summary>
		internal readonly bool isTemplate;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool template)
		{
			this.name = name;
			isTemplate = template;
			transformComponent = new Transform();
			transformComponent.owner = this;
			components.Add(transformComponent);
			if (!template) Engine.sceneObjects.Add(this);
		}

		public Transform transform { get { return transformComponent; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (isTemplate || destroyed) return false;
				for (Transform t = transformComponent; t != null; t = t.parentTransform)
				{
					if (!t.owner.activeSelfFlag) return false;
				}
				return true;
			}
		}

		/// <summary>Activating wakes the components that have not had Awake yet.</summary>
		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			// Activating runs only Awake, and deactivating runs nothing; Unity would call OnEnable
			// and OnDisable here.
			if (value && activeInHierarchy) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Awake runs before this returns when the object is active.</summary>
		public Component AddComponent(Type componentType)
		{
			// Components named by [RequireComponent] are not added here, unlike in Unity's
			// AddComponent.
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.owner = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !isTemplate)
			{
				Engine.Register(mb);
				// Unity would call OnEnable right after Awake; this stub calls only Awake.
				if (activeInHierarchy) Engine.Awake(mb);
			}
			return c;
		}

		internal void RemoveComponent(Component c) { components.Remove(c); }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				T t = c as T;
				if (t != null && !c.destroyed) return t;
			}
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
			{
				T t = c as T;
				if (t != null && !c.destroyed) list.Add(t);
			}
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		/// <summary>This object and its descendants, depth first; inactive ones only when asked.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> list = new List<T>();
			if (includeInactive || activeInHierarchy) Collect(this, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> list) where T : Component
		{
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transformComponent.children)
			{
				if (includeInactive || child.owner.activeSelfFlag) Collect(child.owner, includeInactive, list);
			}
		}

		public void SendMessage(string methodName) { Send(methodName, null, false, true); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true, true); }

		/// <summary>Calls the method on every MonoBehaviour here, enabled or not, without complaint when none has it.</summary>
		internal void SendEngineMessage(string method, object arg) { Send(method, arg, true, false); }

		void Send(string methodName, object value, bool hasValue, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (ScriptMethods.Call(mb, methodName, value, hasValue)) received = true;
			}
			if (!received && requireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Unity 4 shortcut properties.
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// Active objects only. "/A/B" starts at a root; a bare name matches at any depth (depth first,
		/// roots in creation order); "A/B" finds A anywhere, then its path.
		/// </summary>
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool absolute = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject root in Engine.RootObjects())
			{
				if (!root.activeSelfFlag) continue;
				GameObject found = absolute ? FollowPath(root, parts) : FindBelow(root, parts);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject FindBelow(GameObject go, string[] parts)
		{
			GameObject found = FollowPath(go, parts);
			if (found != null) return found;
			foreach (Transform child in go.transformComponent.children)
			{
				if (!child.owner.activeSelfFlag) continue;
				found = FindBelow(child.owner, parts);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject FollowPath(GameObject go, string[] parts)
		{
			if (go.name != parts[0]) return null;
			for (int i = 1; i < parts.Length; i++)
			{
				GameObject next = null;
				foreach (Transform child in go.transformComponent.children)
				{
					if (child.owner.name == parts[i] && child.owner.activeSelfFlag)
					{
						next = child.owner;
						break;
					}
				}
				if (next == null) return null;
				go = next;
			}
			return go;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transformComponent.children.ToArray()) child.owner.DestroyNow();
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			transformComponent.Detach();
			foreach (Component c in components) Engine.NotifyDestroyed(c);
		}
	}
}
