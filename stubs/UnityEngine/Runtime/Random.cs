// Part of the Unity engine stand-in: Random (fixed seed, so runs repeat).
namespace UnityEngine
{
	public static class Random
	{
		const int DefaultSeed = 12345;
		static System.Random rng = new System.Random(DefaultSeed);

		/// <summary>min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(rng.Next(0, 16777217) / 16777216.0);
		}

		/// <summary>min included, max excluded; min when max is not above it.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

		internal static void Reset() { rng = new System.Random(DefaultSeed); }
	}
}
