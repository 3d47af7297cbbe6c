using UnityEngine;

/// <summary>
/// Patrols up and down within FlipPos of the height it had when it first ran. It stays still while
/// disabled. MoveFloorVertical pieces are moved by this component too.
/// </summary>
public class BatVertical : MonoBehaviour {

	// Distance moved per 0.02-second physics step.
	[SerializeField] float speedY = 0.05f;
	[SerializeField] float flipPos = 1.5f;

	private float centerY;
	private float direction = 1f;

	// Start waits until the component is first enabled, so the centre is where the piece was
	// loaded or put.
	void Start () {
		centerY = transform.position.y;
	}

	void FixedUpdate () {
		Vector3 pos = transform.position;

		if(pos.y >= centerY + flipPos) {
			direction = -1f;
		} else if(pos.y <= centerY - flipPos) {
			direction = 1f;
		}

		pos.y += direction * speedY * Time.deltaTime / 0.02f;
		transform.position = pos;
	}

	public float SpeedY {
		get { return speedY; }
		set { speedY = value; }
	}

	public float FlipPos {
		get { return flipPos; }
		set { flipPos = value; }
	}
}
