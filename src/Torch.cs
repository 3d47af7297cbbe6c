using UnityEngine;

/// <summary>
/// Once started, the flame stays out for WaitingTime, then burns for RepeatTime and is out for
/// RepeatTime, over and over. The particles live on the child "Torch"; the object's own collider is
/// the flame that hurts, so it is on only while the flame burns. Nothing happens before
/// StartParticle or while disabled.
/// </summary>
public class Torch : MonoBehaviour {

	[SerializeField] float waitingTime = 0f;
	[SerializeField] float repeatTime = 2f;

	private ParticleSystem particle;

	private bool isStarted = false;
	private bool isBurning = false;
	// Seconds left until the flame next changes.
	private float timer;

	public void StartParticle() {
		particle = transform.Find("Torch").GetComponent<ParticleSystem>();

		isStarted = true;
		SetBurning(false);
		timer = waitingTime;
	}

	void Update () {
		if(!isStarted) return;

		timer -= Time.deltaTime;
		if(timer > 0) return;

		SetBurning(!isBurning);
		timer += repeatTime;
	}

	private void SetBurning(bool burning) {
		isBurning = burning;
		if(burning) {
			particle.Play();
		} else {
			particle.Stop();
		}
		ComponentUtil.SetEnabledToCollider(gameObject, burning);
	}

	public float WaitingTime {
		get { return waitingTime; }
		set { waitingTime = value; }
	}

	public float RepeatTime {
		get { return repeatTime; }
		set { repeatTime = value; }
	}
}
