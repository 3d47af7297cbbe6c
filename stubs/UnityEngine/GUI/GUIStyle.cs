// Part of the Unity engine stand-in: GUIStyle, GUIStyleState and GUISkin for immediate-mode GUI.
namespace UnityEngine
{
	public class GUIStyle
	{
		GUIStyleState normalState = new GUIStyleState();

		public int fontSize;
		public TextAnchor alignment;

		public GUIStyleState normal { get { return normalState; } }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	/// <summary>Styles are shared references: changing skin.toggle's style changes the skin.</summary>
	public sealed class GUISkin : Object
	{
		public GUIStyle toggle = new GUIStyle();
	}
}
