// Part of the Unity engine stand-in: ParticleSystem (playing state only; no particles exist).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Clear() { }
	}
}
