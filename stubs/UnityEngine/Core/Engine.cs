// Part of the Unity engine stand-in: the host side (reset, frame stepping, input) that Launcher and tests drive.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Every line printed by Debug.Log*, AudioSource and Application.OpenURL.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>What OnGUI drew during the last frame.</summary>
		public static readonly List<string> GuiRecords = new List<string>();
		/// <summary>Screen pixels, bottom-left origin.</summary>
		public static Vector3 MousePosition;
		public static bool MouseHeld;
		/// <summary>What EventSystem.current.IsPointerOverGameObject() returns.</summary>
		public static bool PointerOverUI;

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<string> heldButtons = new HashSet<string>();
		internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal MethodInfo method;
			internal double due;
		}

		/// <summary>Destroys every scene object at once and puts all engine state back to its start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in RootObjects()) go.DestroyNow();
			sceneObjects.Clear();
			behaviours.Clear();
			startQueue.Clear();
			pendingDestroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			heldButtons.Clear();
			heldKeys.Clear();
			MousePosition = Vector3.zero;
			MouseHeld = false;
			PointerOverUI = false;
			Log.Clear();
			GuiRecords.Clear();
			Time.Reset();
			Random.Reset();
			Input.Reset();
			Screen.Reset();
			Application.Reset();
			Resources.Reset();
			PhysicsWorld.Reset();
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>
		/// One frame: Start, FixedUpdate, the physics step, Update, due Invokes and coroutines,
		/// OnGUI, then the pending destroys.
		/// </summary>
		public static void Step()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			// Destroys asked for between frames (by the host's commands) end with the frame before.
			RunDestroys();
			RunStarts();
			CallAll("FixedUpdate");
			PhysicsWorld.Step(Time.deltaTime);
			CallAll("Update");
			RunInvokes();
			RunCoroutines();
			GuiRecords.Clear();
			CallAll("OnGUI");
			RunDestroys();
		}

		public static List<GameObject> RootObjects()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in sceneObjects)
			{
				if (!go.destroyed && go.transformComponent.parentTransform == null) roots.Add(go);
			}
			return roots;
		}

		public static void SetButton(string name, bool held)
		{
			if (held) heldButtons.Add(name); else heldButtons.Remove(name);
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held) heldKeys.Add(key); else heldKeys.Remove(key);
		}

		/// <summary>Every live scene object (prefab templates excluded), as a snapshot.</summary>
		internal static IEnumerable<GameObject> SceneObjects()
		{
			List<GameObject> list = new List<GameObject>(sceneObjects.Count);
			foreach (GameObject go in sceneObjects)
			{
				if (!go.destroyed) list.Add(go);
			}
			return list;
		}

		internal static void Register(MonoBehaviour mb)
		{
			behaviours.Add(mb);
			startQueue.Add(mb);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			MethodInfo awake = ScriptMethods.FindParameterless(mb.GetType(), "Awake");
			if (awake != null) ScriptMethods.Invoke(mb, awake, null);
		}

		/// <summary>Wakes the not yet woken behaviours of an object that became active, and of its active children.</summary>
		internal static void AwakeTree(GameObject go)
		{
			if (go.destroyed || !go.activeSelfFlag) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.awoken && go.activeInHierarchy) Awake(mb);
			}
			foreach (Transform child in go.transformComponent.children.ToArray()) AwakeTree(child.owner);
		}

		/// <summary>A woken behaviour gets OnDestroy once it is gone.</summary>
		internal static void NotifyDestroyed(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null || !mb.awoken) return;
			MethodInfo onDestroy = ScriptMethods.FindParameterless(mb.GetType(), "OnDestroy");
			if (onDestroy != null) ScriptMethods.Invoke(mb, onDestroy, null);
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.isEnabled && mb.owner.activeInHierarchy;
		}

		static void RunStarts()
		{
			// Behaviours added during this pass are appended and started in it too.
			for (int i = 0; i < startQueue.Count; i++)
			{
				MonoBehaviour mb = startQueue[i];
				if (mb.started || mb.destroyPending || !mb.awoken || !Runs(mb)) continue;
				mb.started = true;
				MethodInfo start = ScriptMethods.FindParameterless(mb.GetType(), "Start");
				if (start != null) ScriptMethods.Invoke(mb, start, null);
			}
			startQueue.RemoveAll(mb => mb.started || mb.destroyed);
		}

		static void CallAll(string message)
		{
			int count = behaviours.Count;
			for (int i = 0; i < count; i++)
			{
				MonoBehaviour mb = behaviours[i];
				if (!mb.started || !Runs(mb)) continue;
				MethodInfo m = ScriptMethods.FindParameterless(mb.GetType(), message);
				if (m != null) ScriptMethods.Invoke(mb, m, null);
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.owner.destroyed)
				{
					invokes.Remove(inv);
					continue;
				}
				if (Time.timeExact < inv.due - 1e-6) continue;
				invokes.Remove(inv);
				ScriptMethods.Invoke(inv.owner, inv.method, null);
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.owner.activeInHierarchy)
				{
					co.done = true;
					continue;
				}
				if (co.Due()) co.Advance();
			}
			coroutines.RemoveAll(co => co.done);
		}

		static void RunDestroys()
		{
			while (pendingDestroys.Count > 0)
			{
				Object[] list = pendingDestroys.ToArray();
				pendingDestroys.Clear();
				foreach (Object o in list)
				{
					o.destroyPending = false;
					if (!o.destroyed) o.DestroyNow();
				}
			}
			sceneObjects.RemoveAll(go => go.destroyed);
			behaviours.RemoveAll(mb => mb.destroyed);
			startQueue.RemoveAll(mb => mb.destroyed);
		}
	}
}
