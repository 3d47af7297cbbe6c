// Part of the Unity engine stand-in: Input (state set by the host through Engine; edges per frame).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static bool mouseNow, mousePrev;
		static readonly HashSet<string> buttonsNow = new HashSet<string>();
		static readonly HashSet<string> buttonsPrev = new HashSet<string>();
		static readonly HashSet<KeyCode> keysNow = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysPrev = new HashSet<KeyCode>();

		/// <summary>Takes the host's input state for this frame and keeps last frame's for the edges.</summary>
		internal static void BeginFrame()
		{
			mousePrev = mouseNow;
			mouseNow = Engine.MouseHeld;
			buttonsPrev.Clear();
			buttonsPrev.UnionWith(buttonsNow);
			buttonsNow.Clear();
			buttonsNow.UnionWith(Engine.heldButtons);
			keysPrev.Clear();
			keysPrev.UnionWith(keysNow);
			keysNow.Clear();
			keysNow.UnionWith(Engine.heldKeys);
		}

		internal static void Reset()
		{
			mouseNow = mousePrev = false;
			buttonsNow.Clear();
			buttonsPrev.Clear();
			keysNow.Clear();
			keysPrev.Clear();
		}

		public static Vector3 mousePosition { get { return Engine.MousePosition; } }

		public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mousePrev; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseNow && mousePrev; }

		public static bool GetButton(string buttonName) { return buttonsNow.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttonsNow.Contains(buttonName) && !buttonsPrev.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return !buttonsNow.Contains(buttonName) && buttonsPrev.Contains(buttonName); }

		public static bool GetKey(KeyCode key) { return keysNow.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key) && !keysPrev.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keysNow.Contains(key) && keysPrev.Contains(key); }

		/// <summary>There is no touch screen.</summary>
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}
}
