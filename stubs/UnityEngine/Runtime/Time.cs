// Part of the Unity engine stand-in: Time (fixed frames of 0.02 s).
namespace UnityEngine
{
	public static class Time
	{
		internal const float FrameSeconds = 0.02f;

		static float scale = 1f;
		static float frameDelta = FrameSeconds;
		internal static double timeExact;
		static double realtime;
		static int frames;

		/// <summary>0.02 times timeScale, as taken at the start of the frame.</summary>
		public static float deltaTime { get { return frameDelta; } }
		public static float time { get { return (float)timeExact; } }
		public static float realtimeSinceStartup { get { return (float)realtime; } }
		public static int frameCount { get { return frames; } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void BeginFrame()
		{
			frames++;
			frameDelta = FrameSeconds * scale;
			timeExact += frameDelta;
			realtime += FrameSeconds;
		}

		internal static void Reset()
		{
			scale = 1f;
			frameDelta = FrameSeconds;
			timeExact = 0;
			realtime = 0;
			frames = 0;
		}
	}
}
