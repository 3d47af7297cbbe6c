using UnityEngine;

/// <summary>
/// Spins about z at TorqueZ degrees per second; the sign sets the direction. It turns its
/// transform, so it needs no free Rigidbody and stays where it was put. It does nothing while
/// disabled.
/// </summary>
public class Roller : MonoBehaviour {

	[SerializeField] float torqueZ = 10f;

	void FixedUpdate () {
		transform.Rotate(new Vector3(0, 0, torqueZ) * Time.deltaTime);
	}

	public float TorqueZ {
		get { return torqueZ; }
		set { torqueZ = value; }
	}
}
