using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays sounds by clip name. Clips are loaded from "Sound/&lt;name&gt;" on first use and kept. The
/// looping BGM follows volume.BGM; sound effects, jingles and voices are played at volume.SE.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	const string SOUND_PATH = "Sound/";

	public SoundVolume volume = new SoundVolume();

	AudioSource bgmSource;
	AudioSource seSource;
	Dictionary<string, AudioClip> clipDict = new Dictionary<string, AudioClip>();

	new void Awake()
	{
		base.Awake();
		if (this != Instance)
		{
			return;
		}

		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// The volume set through Volume.cs takes effect at once, also on the BGM already playing.
	/// </summary>
	void Update()
	{
		bgmSource.volume = volume.BGM;
		seSource.volume = volume.SE;
	}

	/// <summary>
	/// Starts the clip as looping BGM, replacing the one playing.
	/// </summary>
	public void PlayBGM(string clipName)
	{
		AudioClip clip = GetClip(clipName);
		if (clip == null)
		{
			return;
		}

		bgmSource.clip = clip;
		bgmSource.volume = volume.BGM;
		bgmSource.Play();
	}

	/// <summary>
	/// Sound effects overlap: a new one does not cut off one still playing.
	/// </summary>
	public void PlaySE(string clipName)
	{
		AudioClip clip = GetClip(clipName);
		if (clip == null)
		{
			return;
		}

		seSource.volume = volume.SE;
		seSource.PlayOneShot(clip, 1.0f);
	}

	AudioClip GetClip(string clipName)
	{
		AudioClip clip;
		if (!clipDict.TryGetValue(clipName, out clip))
		{
			clip = GameObjectUtil.LoadResource<AudioClip>(SOUND_PATH + clipName);
			clipDict[clipName] = clip;
		}
		return clip;
	}
}
