/*
 * Keeps ten top scores in descending order in memory and stores them in PlayerPrefs as one
 * comma-separated string. ReadRanking fills the array from storage, WriteRanking inserts a score
 * and saves, DeleteRanking clears both, and GetRank reports where a score would place.
 */
using UnityEngine;
using System;
using System.Globalization;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class RankingIO : MonoBehaviour
{
    const string RANKING_PREF_KEY = "ranking";
    const int RANKING_NUM = 10;
    float[] ranking = new float[RANKING_NUM];

    static Converter<float, string> dm;

    public void ReadRanking()
    {
        string rankingString = PlayerPrefs.GetString(RANKING_PREF_KEY);
        if (string.IsNullOrEmpty(rankingString))
        {
            return;
        }

        ConvertToArray(rankingString, ranking);
    }

    public void WriteRanking(float newScore)
    {
        SetNewScoreToRankingArray(newScore);
        string rankingString = ConvertToString(ranking);
        PlayerPrefs.SetString(RANKING_PREF_KEY, rankingString);
        PlayerPrefs.Flush();
    }

    void SetNewScoreToRankingArray(float newScore)
    {
        float temp = 0;
        // Walks down the list and swaps the carried score into each slot it equals or beats,
        // carrying the displaced score on; the last score falls off. For example, [9,5,3,0,…] with
        // 5 becomes [9,5,5,3,0,…].
        for (int i = 0; i < ranking.Length; i++)
        {
            if (newScore < ranking[i])
            {
                continue;
            }
            temp = ranking[i];
            ranking[i] = newScore;
            newScore = temp;
        }
    }

    void ConvertToArray(string rankingString, float[] ranking)
    {
        string[] strArray = rankingString.Split(',');

        for (int i = 0; i < strArray.Length; i++)
        {
            // Invariant culture keeps '.' as the decimal mark, matching ConvertToString, so saved
            // data reads back under any locale; slots past the parsed count keep their values.
            ranking[i] = float.Parse(strArray[i], CultureInfo.InvariantCulture);
        }
    }

    string ConvertToString(float[] ranking)
    {
        string[] strArray = Array.ConvertAll(ranking, new Converter<float, string>(value => value.ToString(CultureInfo.InvariantCulture)));
        return string.Join(",", strArray);
    }

    // ランキングを削除する。
    public void DeleteRanking()
    {
        //  ランキングを0に戻す
        for (int i = 0; i < ranking.Length; i++)
        {
            ranking[i] = 0;
        }

        // ランキングのデータを削除する
        PlayerPrefs.DeleteKey(RANKING_PREF_KEY);
        PlayerPrefs.Flush();
    }

    public float[] GetRankingArray()
    {
        return ranking;
    }

    public int GetRank(float newScore)
    {
        for (int i = 0; i < ranking.Length; i++)
        {
            // The comparison is strict: with [9,5,3,…] a score of 4 is rank 3, and -1 means the
            // score beats no entry.
            if (newScore > ranking[i])
            {
                return i + 1;
            }
        }
        return -1;
    }
}
