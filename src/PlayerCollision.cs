/*
 * Routes each collision the player receives to handlers chosen by the other object's name. These
 * handlers record side or top contact, push the player back, or start a grab, and then
 * PlayerStatusUpdater records the object and updates state. Setup adds the helper components and
 * must run before Collision. The other methods pass requests from the helpers through to the
 * updater and the joint.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour {
	
	private JumpController jumpController;
	private GrabController grabController;

	// サブクラス
	private PlayerCollisionStatus collisionStatus;
	private PlayerCollisionInvisibleFloor collisionInvisibleFloor;
	private PlayerCollisionMoveFloor collisionMoveFloor;
	private PlayerFixedJoint playerFixedJoint;

	private PlayerStatusUpdater playerStatusUpdater;

	
	public void Setup(JumpController jumpController, GrabController grabController) {
		this.jumpController = jumpController;
		this.grabController = grabController;
		
		// collisionStatus and playerFixedJoint are created first because PlayerStatusUpdater.Setup
		// takes them.
		collisionStatus = gameObject.AddComponent<PlayerCollisionStatus>();
		
		playerFixedJoint = gameObject.AddComponent<PlayerFixedJoint>();

		playerStatusUpdater = gameObject.AddComponent<PlayerStatusUpdater>();
		playerStatusUpdater.Setup(jumpController, grabController, collisionStatus, playerFixedJoint);

		collisionInvisibleFloor = gameObject.AddComponent<PlayerCollisionInvisibleFloor>();
		collisionInvisibleFloor.Setup(jumpController, this);
		
		collisionMoveFloor = gameObject.AddComponent<PlayerCollisionMoveFloor>();
		collisionMoveFloor.Setup(this, playerFixedJoint);
		
	}
		
	// 常に呼ばれる
	public void Collision(Collision collision) {
		
		// Handlers do not stop one another, so an object whose name passes several tests is
		// handled by each of them.
		CollisionFloorAndWall(collision);
		collisionInvisibleFloor.Collision(collision);
		collisionMoveFloor.Collision(collision);
		CollisionBarrel(collision);
		CollisionBouncing(collision);
		CollisionPrickle(collision);
		CollisionRoller(collision);
		
		playerStatusUpdater.AddCollisions(collision.gameObject);
		playerStatusUpdater.UpdateStatus(collision);
	}
	
	private void CollisionFloorAndWall(Collision collision) {
		// Floor matches by prefix, Wall anywhere in the name.
		if(!collision.gameObject.name.StartsWith("Floor") && !collision.gameObject.name.Contains("Wall")) return;

		Vector3 extents = collision.collider.bounds.extents;
		float distance = CollisionUtil.GetDistance(collider, collision);
		// Side is tested first, with the half-width trimmed by 0.1 and the height widened by 0.2;
		// top is tested only if side fails. Neither applies while grabbing.
		if(!grabController.IsGrabbing && CollisionUtil.IsSideCollision(collider, collision, extents.x-0.1f, extents.y+0.2f)) {
			// 横
			collisionStatus.SetToIsSideCollision_ByFloorAndWall(distance);
		} else if(!grabController.IsGrabbing && CollisionUtil.IsTopCollision(collider, collision, extents.x+0.2f, extents.y+0.3f)) {
			// 上
			collisionStatus.SetToIsTopCollision_ByFloorAndWall(distance);
		}
	}

	private void CollisionBarrel(Collision collision) {
		if(!collision.gameObject.name.Contains("Barrel")) return;

		Vector3 extents = collision.collider.bounds.extents;
		float distance = CollisionUtil.GetDistance(collider, collision);
		// Barrel side contact allows a full extra unit of height, and top contact is recorded even
		// while grabbing.
		if(!grabController.IsGrabbing && CollisionUtil.IsSideCollision(collider, collision, extents.x, extents.y+1.0f)) {
			// 横
			collisionStatus.SetToIsSideCollision_ByBarrel(distance);
		} else if(CollisionUtil.IsTopCollision(collider, collision, extents.x, extents.y)) {
			// 上
			collisionStatus.SetToIsTopCollision_ByBarrel(distance);
		}
	}
	
	private void CollisionBouncing(Collision collision) {
		if(!collision.gameObject.name.Contains("Bouncing")) return;

		Vector3 extents = collision.collider.bounds.extents;
		float distance = CollisionUtil.GetDistance(collider, collision);

		// A hit from below is recorded the same way as a hit from above, and only side contact is
		// skipped while grabbing.
		if(!grabController.IsGrabbing && CollisionUtil.IsSideCollision(collider, collision, extents.x, extents.y+0.1f)) {

			// 横
			collisionStatus.SetToIsSideCollision_ByBouncing(distance);
		} else if(CollisionUtil.IsTopCollision(collider, collision, extents.x, extents.y)) {

			// 上
			collisionStatus.SetToIsTopCollision_ByBouncing(distance);
		} else if(CollisionUtil.IsBottomCollision(collider, collision, extents.x, extents.y)) {

			// 下
			collisionStatus.SetToIsTopCollision_ByBouncing(distance);
		}
	}

	private void CollisionPrickle(Collision collision) {
		if(!collision.gameObject.name.Contains("Prickle")) return;

		// The push is opposite to horizontal speed at one eighth its size: speed 15 gives an
		// impulse of -1.875 on x, applied on every reported contact.
		float k = jumpController.GetHorizontalSpeed()/8;
		Vector3 force = new Vector3(k*-1, 0, 0);
		rigidbody.AddForce(force, ForceMode.Impulse);

	}

	private void CollisionRoller(Collision collision) {
		if(!collision.gameObject.name.Contains("Roller")) return;
		
		float d = CollisionUtil.GetDistance(collider, collision);
		// Roller contact from any direction is recorded as top contact.
		collisionStatus.SetToIsTopCollision_ByRoller(d);
		
	}




	public bool IsGrabbing() {
		return grabController.IsGrabbing;
	}
	
	public void Grabbing(Collision collision) {
		playerStatusUpdater.Grabbing (collision);
	}
		
	public void SetStand() {
		playerStatusUpdater.SetStand ();
	}

	public void ClearCollisions() {
		playerStatusUpdater.ClearCollisions ();
		// Cancelling the invisible-floor callbacks also destroys the joint at once and marks those
		// floors as not colliding.
		collisionInvisibleFloor.Cancel_OnInvisibleCallback();
	}
	
	public void ApplyNotCollision(GameObject obj) {
		playerStatusUpdater.ApplyNotCollision (obj);
	}

	public void Cancel_OnInvisibleCallback() {
		collisionInvisibleFloor.Cancel_OnInvisibleCallback();
	}

	public void DestroyJoint() {
		playerFixedJoint.DestroyJoint();
	}
	public void DestroyJoint_Immediate() {
		playerFixedJoint.DestroyJoint_Immediate();
	}

}
