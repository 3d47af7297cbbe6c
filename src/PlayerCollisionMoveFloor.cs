/*
 * Handles contacts with objects whose names start with MoveFloor. A side hit starts a grab unless
 * one is already under way; otherwise, a top hit within widened bounds makes the player stand.
 * Unlike invisible floors, it leaves horizontal speed as it is and keeps no record of touched
 * floors.
 */
using UnityEngine;

public class PlayerCollisionMoveFloor : MonoBehaviour {
	
	private PlayerCollision playerCollision;
	private PlayerFixedJoint playerFixedJoint;
	
	public void Setup(PlayerCollision playerCollision, PlayerFixedJoint playerFixedJoint) {
		this.playerCollision = playerCollision;
		this.playerFixedJoint = playerFixedJoint;
	}
	
	public void Collision (Collision collision) {
		if(!collision.gameObject.name.StartsWith("MoveFloor")) {
			return;
		}
		
		Vector3 extents = collision.collider.bounds.extents;

		// --------------------------------------------------
		// 横
		if(!playerCollision.IsGrabbing() && CollisionUtil.IsSideCollision(collider, collision, extents.x, extents.y+0.2f)) {
			playerCollision.Grabbing(collision);

		} else if(CollisionUtil.IsTopCollision(collider, collision, extents.x+0.2f, extents.y+0.3f)) {
			// 上
			playerCollision.SetStand();
		}
	}

}
