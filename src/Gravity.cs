/*
 * Lowers a caller's velocity.y by gravity times the frame time, 0.4 per call at 20 and 0.02 s.
 */
using UnityEngine;

public class Gravity : MonoBehaviour {
	
	private float gravity = 20.0f;
	
	public void AddGravity(ref Vector3 velocity) {		
		velocity.y -= gravity * Time.deltaTime;
	}

	public float GravityValue {
		get { return gravity; }
		set { gravity = value; }
	}
}
