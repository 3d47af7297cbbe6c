/*
 * Launches a player that enters the trigger. OnTriggerEnter stores the object, snaps it to this
 * object's position and sets its jump facing. The next FixedUpdate replaces the player's velocity
 * with an impulse of (forceX, forceY) and clears the stored target. StartCyclone looks up the
 * child particle and turns the Z rotation to match the force direction.
 */
using UnityEngine;

public class Cyclone : MonoBehaviour {
	private GameObject target;
	private GameObject particle;
	[SerializeField] float forceX = 10;
	[SerializeField] float forceY = 10;
	
	// Use this for initialization
	public void StartCyclone () {
		// パーティクルを差し替えたいためこううける
		particle = transform.Find("Cyclone").gameObject;
		SetRotationZ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void FixedUpdate() {
		if (target == null) {
			return;
		}
		
		Vector3 force = Vector3.zero;
		force.x = forceX;
		force.y = forceY;
		// Zeroing velocity first makes the launch independent of how fast the player arrived.
		target.rigidbody.velocity = Vector3.zero;
		target.rigidbody.AddForce(force, ForceMode.Impulse);
		// Clearing the target means each trigger entry gives one impulse.
		target = null;
	}
	
	void OnTriggerEnter(Collider col) {
		// 移動対象でなければ意味無し
		if (col.gameObject.rigidbody == null) {
			return;
		}
		// プレイヤーでなければ意味なし
		if (!col.gameObject.name.Contains("Player")) {
			return; 
		}
		// プレイヤー
		target = col.gameObject;
		target.transform.position = transform.position;
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("magic-wind01");
		Jump jump = target.GetComponent<Jump>();
		// A forceX of zero counts as right.
		if (forceX < 0) {
			jump.SetLeft();
		} else {
			jump.SetRight();
		}
	}
	
	// 角度を見て回転を変化させる
	void SetRotationZ() {
		// Example: forceX -10 and forceY 10 give z 45, while both zero give z 0.
		float z = 0;
		if (forceX == 0) {
			if (0 <= forceY) {
				z = 0;
			} else if (forceY <= 0) {
				z = 180;
			}
		} else if (forceY == 0) {
			if (0 <= forceX) {
				z = 270;
			} else if (forceX <= 0) {
				z = 90;
			}
		} else if (forceX < 0) {
			if (0 < forceY) {
				z = 45;
			} else if (forceY < 0) {
				z = 135;
			}
		} else if (0 < forceX) {
			if (forceY < 0) {
				z = 225;
			} else if (0 < forceY) {
				z = 315;
			}
		}
		RotationUtil.SetRotationZ(transform,z);
	}
	
	// x軸をうにょうょさせる
	void SwingParticleX() {
		float height = 10f;
		float range = height * 2.0f;
		float t = Time.time * 20;
		// PingPong over 0..20 minus 10 swings the angle between -10 and 10 degrees, moving 20
		// degrees per second.
		float z = Mathf.PingPong(t, range) - height;
		RotationUtil.SetRotationX(particle.transform,z);
	}

	public float ForceX {
		get { return forceX; }
		set { forceX = value; }
	}

	public float ForceY {
		get { return forceY; }
		set { forceY = value; }
	}
}
