// Part of the Unity engine stand-in: AudioSource (there is no speaker: playing prints the clip and volume).
using System.Globalization;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public void Play()
		{
			if (clip == null) return;
			Print(clip, volume);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) return;
			Print(clip, volume * volumeScale);
		}

		static void Print(AudioClip clip, float v)
		{
			Debug.Write("Sound: " + clip.name + " volume " + v.ToString("0.00", CultureInfo.InvariantCulture));
		}
	}
}
