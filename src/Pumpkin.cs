using UnityEngine;

/// <summary>
/// A hopping enemy. Each time it lands it jumps again, up at VerticalSpeed and sideways at
/// HorizontalSpeed; running into something at its side turns it around. It does nothing, and does not
/// fall, while disabled.
/// </summary>
public class Pumpkin : MonoBehaviour {

	[SerializeField] float verticalSpeed = 8f;
	[SerializeField] float horizontalSpeed = 2f;

	private float direction = 1f;

	/// <summary>
	/// Sets nothing, so the values read or restored after it are kept.
	/// </summary>
	public void Init() {
	}

	// Its Rigidbody has no gravity of its own, so a disabled Pumpkin stays where the editor puts it.
	void FixedUpdate() {
		rigidbody.AddForce(Physics.gravity, ForceMode.Force);
	}

	// Collision messages reach disabled behaviours too.
	void OnCollisionEnter(Collision collision) {
		if(!enabled) return;

		Bounds own = collider.bounds;
		Bounds other = collision.collider.bounds;

		if(other.center.y + other.extents.y < own.center.y) {
			// Landed on something: hop again.
			rigidbody.velocity = new Vector3(direction * horizontalSpeed, verticalSpeed, 0);
		} else {
			// Something at the side: head away from it.
			direction = (other.center.x < own.center.x) ? 1f : -1f;
		}
	}

	public float VerticalSpeed {
		get { return verticalSpeed; }
		set { verticalSpeed = value; }
	}

	public float HorizontalSpeed {
		get { return horizontalSpeed; }
		set { horizontalSpeed = value; }
	}
}
