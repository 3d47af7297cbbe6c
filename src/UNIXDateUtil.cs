/*
 * Converts between DateTime and Unix time. GetStringFromUNIXDate formats a millisecond count past
 * the epoch, in a Japanese pattern when the system language is Japanese. GetUnixTime converts to
 * UTC and returns whole seconds.
 */
using UnityEngine;
using System;

/// @bried UNIX時間に関するutilクラス
public class UNIXDateUtil : MonoBehaviour {

	/// /brief UNIX時間を文字列化して返す
	public static string GetStringFromUNIXDate(long date){
		DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0);
		origin = origin.AddMilliseconds(date);

		string result;

		// 言語に従って時間の表記を変更
		if(Application.systemLanguage == SystemLanguage.Japanese){
			result = origin.ToString("yyyy-MM月dd日-HH:mm:ss");
		}
		else{
			result = origin.ToString();
		}

		return result;
	}
	
	/// @brief UNIX時間を返す
	public static long GetUnixTime(System.DateTime targetTime) {
		System.DateTime unixBaseTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
		targetTime = targetTime.ToUniversalTime();
		// The cast drops fractional seconds.
		long unixTime = (long)(targetTime - unixBaseTime).TotalSeconds;

		return unixTime;
	}
}
