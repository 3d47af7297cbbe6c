using UnityEngine;

/// <summary>
/// A floor that, once started, stays shown for WaitingTime, then is shown and solid for OnTime
/// and hidden and passable for OffTime, over and over. Each time it vanishes it calls the callback
/// registered last. It does nothing before StartInvisibleRepeat or while disabled.
/// </summary>
public class InvisibleFloor : MonoBehaviour {

	[SerializeField] float waitingTime = 0f;
	[SerializeField] float offTime = 2f;
	[SerializeField] float onTime = 2f;

	private System.Action onInvisibleCallback = null;

	private bool isRepeating = false;
	private bool isVisible = true;
	// Seconds left until the next switch.
	private float timer;

	public void StartInvisibleRepeat() {
		isRepeating = true;
		SetVisible(true);
		timer = waitingTime + onTime;
	}

	/// <summary>
	/// There is one slot: a new callback replaces the old one, and null clears it.
	/// </summary>
	public void Set_OnInvisibleCallback(System.Action callback) {
		onInvisibleCallback = callback;
	}

	void Update () {
		if(!isRepeating) return;

		timer -= Time.deltaTime;
		if(timer > 0) return;

		SetVisible(!isVisible);
		if(isVisible) {
			timer += onTime;
		} else {
			timer += offTime;
			if(onInvisibleCallback != null) {
				onInvisibleCallback();
			}
		}
	}

	/// <summary>
	/// The renderer shows it and the collider makes it solid.
	/// </summary>
	private void SetVisible(bool visible) {
		isVisible = visible;
		renderer.enabled = visible;
		ComponentUtil.SetEnabledToCollider(gameObject, visible);
	}

	public float WaitingTime {
		get { return waitingTime; }
		set { waitingTime = value; }
	}

	public float OffTime {
		get { return offTime; }
		set { offTime = value; }
	}

	public float OnTime {
		get { return onTime; }
		set { onTime = value; }
	}
}
