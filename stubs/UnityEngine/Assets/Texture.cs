// Part of the Unity engine stand-in: Texture and Texture2D (pixels kept in memory, nothing drawn).
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		readonly int w;
		readonly int h;
		readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			w = width;
			h = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color;
		}

		public void Apply() { }
	}
}
