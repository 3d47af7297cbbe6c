/*
 * Stores one heart count in PreviewLabs.PlayerPrefs, which the alias puts in place of Unity's
 * PlayerPrefs. Each write or delete is followed by Flush so that the change is saved at once.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class HeartIO : MonoBehaviour
{
    const string HEART_COUNT_PREF_KEY = "heartCount";

    //ハートのカウント数を返す
    public int ReadHeartCount()
    {
        int readHeartCount = PlayerPrefs.GetInt(HEART_COUNT_PREF_KEY);
        return readHeartCount;
    }

    //ハートのカウント数を保存する。
    public void WriteHeartCount(int newHeartCount)
    {
        PlayerPrefs.SetInt(HEART_COUNT_PREF_KEY, newHeartCount);
        PlayerPrefs.Flush();
    }

    //ハートのデータを消去する。
    public void DeleteHeartCount()
    {
        PlayerPrefs.DeleteKey(HEART_COUNT_PREF_KEY);
        PlayerPrefs.Flush();
    }
}
