using UnityEngine;
using System;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Which stages of each act are open. Act 1 stage 1 is open from the start; every other stage is
/// opened by Write when the one before it is cleared.
/// </summary>
public class StageIO : MonoBehaviour
{
	const string STAGE_FLAG_PREF_KEY = "stageFlag";
	const int ACT_MAX = 4;
	const int STAGE_MAX = 12;

	/// <summary>
	/// isClear[i] is true when stage i+1 of the act is open.
	/// </summary>
	public class StageFlag
	{
		public bool[] isClear;
	}

	/// <summary>
	/// Index 0 is act 1.
	/// </summary>
	StageFlag[] stageFlags = CreateStageFlags();

	public void Read()
	{
		stageFlags = CreateStageFlags();

		for (int act = 1; act <= ACT_MAX; act++)
		{
			string flagString = PlayerPrefs.GetString(GetPrefKey(act));
			if (string.IsNullOrEmpty(flagString))
			{
				continue;
			}

			ConvertToArray(flagString, stageFlags[act - 1].isClear);
		}
	}

	/// <summary>
	/// Opens one stage and saves its act at once. An act past GetActMax is ignored, so clearing the
	/// last stage of the last act opens nothing.
	/// </summary>
	public void Write(int act, int stage)
	{
		if (act < 1 || ACT_MAX < act)
		{
			return;
		}

		bool[] isClear = stageFlags[act - 1].isClear;
		isClear[stage - 1] = true;

		PlayerPrefs.SetString(GetPrefKey(act), ConvertToString(isClear));
		PlayerPrefs.Flush();
	}

	public StageFlag GetStageFlag(int act)
	{
		return stageFlags[act - 1];
	}

	public int GetActMax()
	{
		return ACT_MAX;
	}

	public int GetStageMax()
	{
		return STAGE_MAX;
	}

	static StageFlag[] CreateStageFlags()
	{
		StageFlag[] flags = new StageFlag[ACT_MAX];
		for (int i = 0; i < flags.Length; i++)
		{
			flags[i] = new StageFlag();
			flags[i].isClear = new bool[STAGE_MAX];
		}

		// 最初のステージは始めから遊べる
		flags[0].isClear[0] = true;
		return flags;
	}

	// e.g. act 2 gives "stageFlag02"
	string GetPrefKey(int act)
	{
		return STAGE_FLAG_PREF_KEY + act.ToString("D2");
	}

	// Saved as one character per stage, "1" for open and "0" for closed, e.g. "110000000000". A
	// stage that is open by default stays open.
	void ConvertToArray(string flagString, bool[] isClear)
	{
		for (int i = 0; i < isClear.Length && i < flagString.Length; i++)
		{
			isClear[i] = isClear[i] || flagString[i] == '1';
		}
	}

	string ConvertToString(bool[] isClear)
	{
		char[] chars = Array.ConvertAll(isClear, new Converter<bool, char>(value => value ? '1' : '0'));
		return new string(chars);
	}
}
