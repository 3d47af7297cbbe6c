// Part of the Unity engine stand-in: immediate-mode GUI (records what OnGUI draws; slider and toggle follow the mouse).
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("Label", position, text);
		}

		/// <summary>While the mouse is held inside the rect, the value follows it.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Vector2 mouse = GuiMouse();
			if (Input.GetMouseButton(0) && position.Contains(mouse) && position.width > 0f)
			{
				float t = (mouse.x - position.x) / position.width;
				value = leftValue + (rightValue - leftValue) * t;
			}
			float lo = leftValue < rightValue ? leftValue : rightValue;
			float hi = leftValue < rightValue ? rightValue : leftValue;
			value = Mathf.Clamp(value, lo, hi);
			Record("HorizontalSlider", position, value.ToString("0.##", CultureInfo.InvariantCulture));
			return value;
		}

		/// <summary>Flips on the frame the mouse is released inside the rect.</summary>
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			if (Input.GetMouseButtonUp(0) && position.Contains(GuiMouse())) value = !value;
			Record("Toggle", position, (value ? "on " : "off ") + text);
			return value;
		}

		/// <summary>GUI rects have a top-left origin; the mouse has a bottom-left one.</summary>
		static Vector2 GuiMouse()
		{
			Vector3 m = Input.mousePosition;
			return new Vector2(m.x, Screen.height - m.y);
		}

		static void Record(string kind, Rect r, string text)
		{
			Engine.GuiRecords.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##},{2:0.##},{3:0.##},{4:0.##}: {5}",
				kind, r.x, r.y, r.width, r.height, text));
		}
	}
}
