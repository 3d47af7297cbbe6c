using UnityEngine;

/// <summary>
/// Names the game's fixed sounds, so that views and the referee need not know the clip names.
/// </summary>
public class SoundPlayer : SingletonMonoBehaviour<SoundPlayer>
{
	const string BGM = "bgm";
	const string BUTTON_SE = "button";
	const string JINGLE_SE = "jingle";
	const string STAGE_CLEAR_VOICE = "stage_clear";
	const string NEW_RECORD_VOICE = "new_record";

	public void PlayBGM()
	{
		SoundManager.Instance.PlayBGM(BGM);
	}

	public void PlayButtonSE()
	{
		SoundManager.Instance.PlaySE(BUTTON_SE);
	}

	public void PlayJingleSE()
	{
		SoundManager.Instance.PlaySE(JINGLE_SE);
	}

	/// <summary>
	/// The jingle and the voice start together.
	/// </summary>
	public void PlayJingleAndStageClearVoice()
	{
		SoundManager.Instance.PlaySE(JINGLE_SE);
		SoundManager.Instance.PlaySE(STAGE_CLEAR_VOICE);
	}

	public void PlayNewRecordVoice()
	{
		SoundManager.Instance.PlaySE(NEW_RECORD_VOICE);
	}
}
