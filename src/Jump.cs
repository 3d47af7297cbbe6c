/*
 * Holds jump state and speeds. StartJump overwrites a velocity's y and x and leaves z, and the
 * sign of horizontalSpeed sets which way the jump goes.
 */
using UnityEngine;

public class Jump : MonoBehaviour {
	
	private bool isJumping = false;
	private float verticalSpeed = 20.0f;
	private float horizontalSpeed = 15.0f;
	
	
	/// <summary>
	/// Sets IsJumping but never clears it; callers reset it through the property.
	/// </summary>
	public void StartJump(ref Vector3 velocity) {
		isJumping = true;
		velocity.y = verticalSpeed;
		velocity.x = horizontalSpeed;
	}


	public void ReverseHorizontalSpeed() {
		horizontalSpeed *= -1;
	}

	public void SetLeft() {
		horizontalSpeed = Mathf.Abs(horizontalSpeed) * -1;
	}

	public void SetRight() {
		horizontalSpeed = Mathf.Abs(horizontalSpeed);
	}
	
	// 外部参照
	public float VerticalSpeed { get { return verticalSpeed; } set { verticalSpeed = value; } }
	public float HorizontalSpeed { get { return horizontalSpeed; } set { horizontalSpeed = value; } }
	public bool IsJumping { get { return isJumping; } set { isJumping = value; } }

}
