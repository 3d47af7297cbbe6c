using UnityEngine;

/// <summary>
/// When the player enters its trigger, Time.timeScale becomes TimeScale for Duration seconds of real
/// time, then returns to 1. Touching it again restarts the period. It does nothing while disabled.
/// </summary>
public class ClockAccelerator : MonoBehaviour {

	[SerializeField] float timeScale = 2f;
	[SerializeField] float duration = 5f;

	private bool isAccelerating = false;
	private float endTime;

	// Trigger messages reach disabled behaviours too.
	void OnTriggerEnter(Collider col) {
		if(!enabled) return;
		if(!col.gameObject.name.Contains("Player")) return;

		Time.timeScale = timeScale;
		// Real time, so the period does not stretch or shrink with the scale it sets.
		endTime = Time.realtimeSinceStartup + duration;
		isAccelerating = true;
	}

	void Update () {
		if(!isAccelerating) return;
		if(Time.realtimeSinceStartup < endTime) return;

		Time.timeScale = 1f;
		isAccelerating = false;
	}

	// A clock removed with its stage must not leave the scale changed.
	void OnDestroy () {
		if(isAccelerating) {
			Time.timeScale = 1f;
		}
	}

	public float TimeScale {
		get { return timeScale; }
		set { timeScale = value; }
	}

	public float Duration {
		get { return duration; }
		set { duration = value; }
	}
}
