using UnityEngine;

/// <summary>
/// Patrols left and right about CenterX, turning back once it is more than FlipPos from it. It
/// stays still while disabled.
/// </summary>
public class BatHorizontal : MonoBehaviour {

	// Distance moved per 0.02-second physics step.
	[SerializeField] float speedX = 0.05f;
	[SerializeField] float flipPos = 1.5f;
	[SerializeField] float centerX = 0f;

	private float direction = 1f;

	void FixedUpdate () {
		Vector3 pos = transform.position;

		// Beyond either end it heads back toward the centre.
		if(pos.x >= centerX + flipPos) {
			direction = -1f;
		} else if(pos.x <= centerX - flipPos) {
			direction = 1f;
		}

		// Scaled by the step length, so Time.timeScale slows it like everything else.
		pos.x += direction * speedX * Time.deltaTime / 0.02f;
		transform.position = pos;
	}

	public float SpeedX {
		get { return speedX; }
		set { speedX = value; }
	}

	public float FlipPos {
		get { return flipPos; }
		set { flipPos = value; }
	}

	public float CenterX {
		get { return centerX; }
		set { centerX = value; }
	}
}
