using UnityEngine;

/// <summary>
/// Spins its object about the vertical axis while enabled. The food items carry it, and Activator
/// turns it on only near the player.
/// </summary>
public class RotateObject : MonoBehaviour {

	// Degrees per second.
	private Vector3 eulerAngles = new Vector3(0, 90, 0);

	void Update () {
		transform.Rotate(eulerAngles * Time.deltaTime);
	}
}
