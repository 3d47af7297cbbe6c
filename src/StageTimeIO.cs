using UnityEngine;
using System;
using System.Globalization;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Best clear time of every stage, by act and stage number (both from 1).
/// </summary>
public class StageTimeIO : MonoBehaviour
{
	const string STAGE_TIME_PREF_KEY = "stageTime";
	const int ACT_MAX = 4;
	const int STAGE_MAX = 12;
	/// <summary>
	/// Stands for "no time recorded"; StageSelector compares against exactly this value.
	/// </summary>
	const float NO_TIME = 999.99f;

	/// <summary>
	/// stageTimes[act-1, stage-1]
	/// </summary>
	float[,] stageTimes = CreateStageTimes();

	public void Read()
	{
		stageTimes = CreateStageTimes();

		for (int act = 1; act <= ACT_MAX; act++)
		{
			string timeString = PlayerPrefs.GetString(GetPrefKey(act));
			if (string.IsNullOrEmpty(timeString))
			{
				continue;
			}

			ConvertToArray(timeString, act);
		}
	}

	/// <summary>
	/// Stores the time and saves the act's times at once. It does not compare with the old time;
	/// TimeKeeper decides whether it is a record.
	/// </summary>
	public void Write(int act, int stage, float time)
	{
		stageTimes[act - 1, stage - 1] = time;

		PlayerPrefs.SetString(GetPrefKey(act), ConvertToString(act));
		PlayerPrefs.Flush();
	}

	public float GetStageTime(int act, int stage)
	{
		return stageTimes[act - 1, stage - 1];
	}

	static float[,] CreateStageTimes()
	{
		float[,] times = new float[ACT_MAX, STAGE_MAX];
		for (int act = 0; act < ACT_MAX; act++)
		{
			for (int stage = 0; stage < STAGE_MAX; stage++)
			{
				times[act, stage] = NO_TIME;
			}
		}
		return times;
	}

	// e.g. act 2 gives "stageTime02"
	string GetPrefKey(int act)
	{
		return STAGE_TIME_PREF_KEY + act.ToString("D2");
	}

	// Comma-separated invariant-culture floats, one per stage, as ConvertToString writes them.
	void ConvertToArray(string timeString, int act)
	{
		string[] strArray = timeString.Split(',');

		for (int i = 0; i < strArray.Length && i < STAGE_MAX; i++)
		{
			stageTimes[act - 1, i] = float.Parse(strArray[i], CultureInfo.InvariantCulture);
		}
	}

	string ConvertToString(int act)
	{
		string[] strArray = new string[STAGE_MAX];
		for (int i = 0; i < STAGE_MAX; i++)
		{
			// "R" writes the shortest text that reads back as the same float, so 999.99 stays exact.
			strArray[i] = stageTimes[act - 1, i].ToString("R", CultureInfo.InvariantCulture);
		}
		return string.Join(",", strArray);
	}
}
