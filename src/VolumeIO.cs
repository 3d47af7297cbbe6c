using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class VolumeIO : MonoBehaviour
{
	const string BGM_VOLUME_PREF_KEY = "bgmVolume";
	const string SE_VOLUME_PREF_KEY = "seVolume";
	/// <summary>
	/// Volumes are held as 0 to 100. Full volume is used until a value is saved, so the first start
	/// is not silent.
	/// </summary>
	const float DEFAULT_VOLUME = 100f;

	//BGMのボリュームを返す
	public float ReadBGM_Volume()
	{
		return PlayerPrefs.GetFloat(BGM_VOLUME_PREF_KEY, DEFAULT_VOLUME);
	}

	//SEのボリュームを返す
	public float ReadSE_Volume()
	{
		return PlayerPrefs.GetFloat(SE_VOLUME_PREF_KEY, DEFAULT_VOLUME);
	}

	//BGMのボリュームを保存する。
	public void WriteBGM_Volume(float volume)
	{
		PlayerPrefs.SetFloat(BGM_VOLUME_PREF_KEY, volume);
		PlayerPrefs.Flush();
	}

	//SEのボリュームを保存する。
	public void WriteSE_Volume(float volume)
	{
		PlayerPrefs.SetFloat(SE_VOLUME_PREF_KEY, volume);
		PlayerPrefs.Flush();
	}
}
