/*
 * Tracks the nearest wall contact since InitStatus. Each SetToIs call offers a distance, and only
 * a contact no farther than the stored one replaces it, clearing both flags before setting its
 * own. For example, after InitStatus a side contact at 2 is kept, a top contact at 3 is rejected,
 * and a top contact at 1 replaces the side one.
 */
using UnityEngine;

public class CollisionStatus : MonoBehaviour {
	float distance;

	bool isSideCollision;
	bool isTopCollision;

	void DisableAllFlag() {
		isSideCollision = false;
		isTopCollision = false;
	}

	// 初期化
	public void InitStatus() {
		distance = float.MaxValue;
		DisableAllFlag();
	}

	// 更新可能ならtrueを返す
	bool UpdateDistance(float inDistance) {

		// Strict comparison: a contact at exactly the stored distance still wins and overwrites
		// the earlier flag.
		if (distance < inDistance) {
			// 新たに当たった壁が今までの壁より遠い場合は更新の必要がない
			return false;
		}

		// 最も近い壁までの距離を保存
		distance = inDistance;

		// 最も近い壁が見つかったのでフラグ値を初期化
		DisableAllFlag();

		// 最も近い壁が見つかった
		return true;
	}

	// プレイヤーの左右に近い:壁を登ったりしないもの
	public bool SetToIsSideCollision(float inDistance) {

		if (!UpdateDistance(inDistance)) {
			return false;
		}
	
		// 判定位置を壁の横にする
		isSideCollision = true;

		return true;
	}

	// プレイヤーの上に近い:壁を登る判定を取るもの
	public bool SetToIsTopCollision(float inDistance) {

		if (!UpdateDistance(inDistance)) {
			return false;
		}

		// 判定位置を壁の上にする
		isTopCollision = true;

		return true;
	}

	// 以下はゲッタ部

	// 壁が身体の横に隣接する場合
	public bool IsSideCollision {
		get {
			return isSideCollision;
		}
	}

	// 壁が身体の下から上に接する場合
	public bool IsTopCollision {
		get {
			return isTopCollision;
		}
	}
}
