/*
 * Turns the jump button or the left mouse button into press and release edges, and drives a Jump
 * component it adds at Awake. Edges compare against preButton, so UpdatePreButton must run after
 * StartJump and EndJump each frame, or a held button keeps reporting a press.
 */
using UnityEngine;

public class JumpController : MonoBehaviour {

	private Jump jump;

	private bool preButton = false;

	void Awake () {
		jump = gameObject.AddComponent<Jump>();
	}
		

	public bool StartJump(ref Vector3 velocity) {
		bool jumpButton = GetJumpButtonDown();
		if(!jump.IsJumping && jumpButton) {
			jump.StartJump(ref velocity);
			return true;
		}
		return false;
	}
	
	public bool EndJump(Rigidbody rigidbody) {
		bool jumpButton = GetJumpButtonUp();
		if(jump.IsJumping) {
			// Releasing while still rising cuts vertical speed to zero, so a short press gives a
			// lower jump.
			if(rigidbody.velocity.y > 0 && jumpButton) {
				VelocityUtil.SetVelocityY(rigidbody, 0.0f);
				return true;
			}
		}
		return false;
	}
	
	public void UpdatePreButton() {
		preButton = GetJumpButton ();
	}
	
	private bool GetJumpButton() {
		bool jumpButton = false;
		jumpButton |= Input.GetButton ("Jump");
		jumpButton |= Input.GetMouseButton (0);
		return jumpButton;
	}
	
	private bool GetJumpButtonDown() {
		if (!preButton && GetJumpButton ()) {
			return true;
		}
		return false;
	}
	
	private bool GetJumpButtonUp() {
		if (preButton && !GetJumpButton ()) {
			return true;
		}
		return false;
	}
	

	// 外部参照
	public bool IsJumping { get { return jump.IsJumping; } set { jump.IsJumping = value; } }

	public float GetHorizontalSpeed() {
		return jump.HorizontalSpeed;
	}
	public void ReverseHorizontalSpeed() {
		jump.ReverseHorizontalSpeed();
	}
}
