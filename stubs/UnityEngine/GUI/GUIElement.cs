// Part of the Unity engine stand-in: legacy GUI elements GUIElement, GUITexture and GUIText (values held, nothing drawn).
namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		/// <summary>
		/// The element's screen rect: transform position in viewport fractions, its scale as a fraction
		/// of the screen, plus the pixel inset.
		/// </summary>
		public bool HitTest(Vector3 screenPosition)
		{
			return ScreenRect().Contains(screenPosition);
		}

		internal virtual Rect ScreenRect()
		{
			Vector3 p = transform.position;
			Vector3 s = transform.lossyScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2f, p.y * Screen.height - h / 2f, w, h);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;

		internal override Rect ScreenRect()
		{
			Rect r = base.ScreenRect();
			return new Rect(r.x + pixelInset.x, r.y + pixelInset.y, r.width + pixelInset.width, r.height + pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = string.Empty;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public int fontSize;
		public Color color = Color.white;
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight,
	}

	public enum TextAlignment
	{
		Left,
		Center,
		Right,
	}
}
