// Part of the Unity engine stand-in: Screen (640 x 960 until the host calls SetResolution).
namespace UnityEngine
{
	public static class Screen
	{
		const int DefaultWidth = 640;
		const int DefaultHeight = 960;
		static int w = DefaultWidth;
		static int h = DefaultHeight;

		public static int width { get { return w; } }
		public static int height { get { return h; } }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			w = width;
			h = height;
		}

		internal static void Reset()
		{
			w = DefaultWidth;
			h = DefaultHeight;
		}
	}
}
