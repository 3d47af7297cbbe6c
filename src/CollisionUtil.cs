/*
 * Classifies a collision by comparing the bounds centers of the two colliders with per-axis
 * margins, and logs collision details for debugging. The side test uses absolute differences on
 * both axes. The top and bottom tests use the signed vertical difference, so they tell which body
 * is higher. All comparisons are strict, so a difference exactly equal to a margin fails the test.
 */
using UnityEngine;

// コリジョンの判定用ユーティリティクラス
public class CollisionUtil : MonoBehaviour {
	
	// 横からのコリジョンならtrueを返します
	public static bool IsSideCollision(Collider target, Collision collision, float marginX, float marginY) {
		
		// センター値
		var targetCenter = target.bounds.center;
		var collisionCenter = collision.collider.bounds.center;

		// Example: centers (2,0) and (0,0) with marginX 1 and marginY 0.5 give 2 > 1 and 0 < 0.5,
		// so the contact counts as a side contact.
		bool overX = Mathf.Abs(targetCenter.x - collisionCenter.x) > marginX;
		bool lowerY = Mathf.Abs(targetCenter.y - collisionCenter.y) < marginY;

		if (overX && lowerY) {
			return true;
		}

		return false;
	}
	
	// 上からのコリジョンならtrueを返します
	// marginXはTargetとcollisionの接触位置の許容値です。
	public static bool IsTopCollision(Collider target, Collision collision, float marginX, float marginY) {

		// センター値
		var targetCenter = target.bounds.center;
		var collisionCenter = collision.collider.bounds.center;

		bool lowerX = Mathf.Abs(targetCenter.x - collisionCenter.x) < marginX;
		// True only when the target's center is more than marginY above the other collider's;
		// centers (0,1) and (0,0) with marginY 0.5 give 1 > 0.5.
		bool overY = targetCenter.y - collisionCenter.y > marginY;

		if (lowerX && overY) {
			return true;
		}

		return false;
	}
	
	// 下からのコリジョンならtrueを返します
	public static bool IsBottomCollision(Collider target, Collision collision, float marginX, float marginY) {

		// センター値
		var targetCenter = target.bounds.center;
		var collisionCenter = collision.collider.bounds.center;

		bool lowerX = Mathf.Abs(targetCenter.x - collisionCenter.x) < marginX;
		// Mirror of the top test: the other collider's center must be more than marginY above the
		// target's.
		bool lowerY = collisionCenter.y - targetCenter.y > marginY;

		if (lowerX && lowerY) {
			return true;
		}

		return false;
	}
	
	// 2点間の距離の取得
	public static float GetDistance(Collider target, Collision collision) {

		// センター値
		var targetCenter = target.bounds.center;
		var collisionCenter = collision.collider.bounds.center;

		// This is the distance between centers, not the gap between surfaces, so larger bodies
		// report larger distances at the same contact.
		float result = Vector3.Distance(targetCenter, collisionCenter);

		return result;
	}
	
	// コリジョン発生時のログ出力
	public static void DebugLogOnCollision(Collider target, Collision collision) {

		bool isDebugCollision = true;
		bool isDebugContacts = false;

		if (isDebugCollision) {
			DebugCollisionLog(target, collision);
		}
		if (isDebugContacts) {
			// Collision.contacts情報のログ出力
			Logger.Log("--- Debug contacts log ---");

			foreach (ContactPoint point in collision.contacts) {
				Logger.Log("point  : " + point.point.ToString());
				Logger.Log("normal : " + point.normal.ToString());
			}
		}
	}
	
	// コリジョン情報のログ出力
	static void DebugCollisionLog(Collider target, Collision collision) {
		Logger.Log("--- Debug collision log --- ");
		Logger.Log(target.gameObject.name + " - " + collision.gameObject.name);

		Bounds targetBounds = target.bounds;
		Bounds collisionBounds = collision.collider.bounds;
		
		// コリジョンの中心点
		Vector3 targetCenter = targetBounds.center;
		Vector3 collisionCenter = collisionBounds.center;
		// Reads the first contact point, so the collision must have at least one.
		Vector3 normal = collision.contacts[0].normal;

		Logger.Log("Distance X, Y   : " + (targetCenter.x - collisionCenter.x) +
					", " + (targetCenter.y - collisionCenter.y));
		Logger.Log("Normal          : " + normal.ToString());
		Logger.Log("Distance vector : " + GetDistance(target, collision));

		// 各オブジェクトの大きさを取る
		DebugExtentsLog(target, collision);
	}
	
	// オブジェクト大きさ情報のログ出力
	static void DebugExtentsLog(Collider target, Collision collision) {

		// コリジョンの大きさ
		Vector3 collisionExtents = collision.collider.bounds.extents;
		Vector3 targetExtents = target.bounds.extents;

		Logger.Log("Collision extents X, Y : " + collisionExtents.x + ", " + collisionExtents.y);
		Logger.Log("Target extents    X, Y : " + targetExtents.x + ", " + targetExtents.y);
	}
}
