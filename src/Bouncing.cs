using UnityEngine;

/// <summary>
/// A platform that, after resting WaitTime seconds on whatever is below it, is pushed upward with
/// VerticalSpeed and falls back under gravity. It does nothing, and does not fall, while disabled.
/// </summary>
public class Bouncing : MonoBehaviour {

	// Force applied for one physics step, e.g. 300 lifts a body of mass 1 at 6 units per second.
	[SerializeField] float verticalSpeed = 300f;
	[SerializeField] float waitTime = 2f;

	private float elapsedTime = 0f;
	// Set by the contacts of the last physics step.
	private bool isGrounded = false;

	/// <summary>
	/// Sets nothing, so the values read or restored after it are kept.
	/// </summary>
	public void Init() {
	}

	/// <summary>
	/// The wait counts only while it rests, so a push never comes in mid-air.
	/// </summary>
	void FixedUpdate () {
		// Its Rigidbody has no gravity of its own, so a disabled platform stays where the editor puts it.
		rigidbody.AddForce(Physics.gravity, ForceMode.Force);

		bool grounded = isGrounded;
		isGrounded = false;
		if(!grounded) {
			elapsedTime = 0f;
			return;
		}

		elapsedTime += Time.deltaTime;
		if(elapsedTime < waitTime) return;

		elapsedTime = 0f;
		rigidbody.AddForce(new Vector3(0, verticalSpeed, 0), ForceMode.Force);
	}

	void OnCollisionEnter(Collision collision) {
		CheckGround(collision);
	}

	void OnCollisionStay(Collision collision) {
		CheckGround(collision);
	}

	// Something whose top is below this platform's centre is what it rests on.
	private void CheckGround(Collision collision) {
		Bounds other = collision.collider.bounds;
		if(other.center.y + other.extents.y < collider.bounds.center.y) {
			isGrounded = true;
		}
	}

	public float VerticalSpeed {
		get { return verticalSpeed; }
		set { verticalSpeed = value; }
	}

	public float WaitTime {
		get { return waitTime; }
		set { waitTime = value; }
	}
}
