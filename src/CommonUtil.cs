/*
 * Returns 0 or 1 with equal odds, because integer Random.Range excludes its upper bound.
 */
using UnityEngine;

// 雑多なユーティリティメソッドを集めるクラス
public class CommonUtil : MonoBehaviour {

	// 2分の1(1/2)の確率でtrue(=1)を返す
	public static int GetZeroOrOne() {
		return Random.Range(0, 2);
	}
}
