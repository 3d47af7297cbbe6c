// Part of the Unity engine stand-in: Input (state set by the host through Engine; edges per frame).
namespace UnityEngine
{
	public static class Input
	{
		static bool mouseNow, mousePrev;

		/// <summary>Takes the host's mouse button for this frame and keeps last frame's for the edges.</summary>
		internal static void BeginFrame()
		{
			mousePrev = mouseNow;
			mouseNow = Engine.MouseHeld;
		}

		internal static void Reset() { mouseNow = mousePrev = false; }

		public static Vector3 mousePosition { get { return Engine.MousePosition; } }

		public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mousePrev; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseNow && mousePrev; }

		public static bool GetButton(string buttonName) { return Engine.heldButtons.Contains(buttonName); }

		public static bool GetKey(KeyCode key) { return Engine.heldKeys.Contains(key); }

		/// <summary>There is no touch screen.</summary>
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase
	{
		Began,
		Ended,
	}
}
