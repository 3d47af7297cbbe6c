/*
 * Handles contacts with objects named InvisibleFloor. A side hit turns the player toward the floor
 * and starts a grab, a top hit makes the player stand, and either one registers a callback on the
 * floor. Every touched floor is kept by instance ID; when a callback fires or Cancel is called,
 * the joint is destroyed at once and each kept floor is marked as not colliding.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCollisionInvisibleFloor : MonoBehaviour {
	
	private JumpController jumpController;
	private PlayerCollision playerCollision;
	
	private Dictionary<int, GameObject> collisionInvisibleFloors = new Dictionary<int, GameObject>();

	
	public void Setup(JumpController jumpController, PlayerCollision playerCollision) {
		this.jumpController = jumpController;
		this.playerCollision = playerCollision;
	}
	
	public void Collision (Collision collision) {
		if(!collision.gameObject.name.StartsWith("InvisibleFloor")) return;
		
		
		Vector3 extents = collision.collider.bounds.extents;
		InvisibleFloor invis = collision.gameObject.GetComponent<InvisibleFloor>();
		
		// --------------------------------------------------
		// 横
		if(!playerCollision.IsGrabbing() && CollisionUtil.IsSideCollision(collider, collision, extents.x, extents.y+0.1f)) {
			// 左右の反転
			ReverseHorizontalSpeed(collider, collision);
			playerCollision.Grabbing(collision);
			// 生成したプレハブDestroyされたらグラビド
			invis.Set_OnInvisibleCallback(DisableGrabbing_OnInvisible);
			
		}
		// --------------------------------------------------
		// 上
		else if(CollisionUtil.IsTopCollision(collider, collision, extents.x+0.1f, extents.y+0.1f)) {
			playerCollision.SetStand();
			// 生成したプレハブDestroyされたらグラビド
			invis.Set_OnInvisibleCallback(DisableGrabbing_OnInvisible);
		}
		
		// --------------------------------------------------
		// for DictionaryPrefab
		GameObject obj = collision.gameObject;
		// Keying by instance ID means repeated contacts with one floor keep a single entry.
		collisionInvisibleFloors[obj.GetInstanceID()] = obj;
		
	}
	
	private void ReverseHorizontalSpeed(Collider target, Collision collision) {
		Vector3 c1 = target.bounds.center;
		Vector3 c2 = collision.collider.bounds.center;

		float hSpeed = jumpController.GetHorizontalSpeed();
		bool notReverse1 = hSpeed < 0 && c1.x < c2.x;
		bool notReverse2 = 0 < hSpeed && c2.x < c1.x;
		// Afterwards, speed points toward the floor's center: speed -15 with player x 0 and floor
		// x 1 becomes 15, while speed 15 there is left alone. Equal centers or zero speed change
		// nothing.
		if(notReverse1 || notReverse2) {
			jumpController.ReverseHorizontalSpeed();
		}
	}
	
	private void DisableGrabbing_OnInvisible() {
		Logger.Log("DisableGrabbing_OnInvisible");
		ClearCollision();
	}
	
	public void Cancel_OnInvisibleCallback() {
		
		// A floor destroyed in the meantime is skipped.
		foreach(GameObject obj in collisionInvisibleFloors.Values) {
			if(obj == null) continue;
			InvisibleFloor invis = obj.gameObject.GetComponent<InvisibleFloor>();
			// Unregistering stops these floors from calling back into this component later.
			invis.Set_OnInvisibleCallback(null);
		}
		
		ClearCollision();
	}
	
	
	private void ClearCollision() {
		
		playerCollision.DestroyJoint_Immediate();
		
		foreach(GameObject obj in collisionInvisibleFloors.Values) {
			playerCollision.ApplyNotCollision(obj);
		}
		collisionInvisibleFloors.Clear();
		
	}
}
