using UnityEngine;

/// <summary>
/// Once started, turns the whole piece, and with it the flame and its collider, about z by Angle
/// degrees per second. A negative Angle turns the other way. Nothing happens before
/// StartTorchRotator or while disabled.
/// </summary>
public class TorchRotator : MonoBehaviour {

	[SerializeField] float angle = 90f;

	private bool isStarted = false;

	public void StartTorchRotator() {
		isStarted = true;
	}

	void Update () {
		if(!isStarted) return;

		transform.Rotate(new Vector3(0, 0, angle) * Time.deltaTime);
	}

	public float Angle {
		get { return angle; }
		set { angle = value; }
	}
}
