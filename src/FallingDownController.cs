/*
 * Pulls the body down with an extra impulse every physics step and, on request, stops it and
 * switches the character to its falling pose.
 */
using UnityEngine;

public class FallingDownController : MonoBehaviour {
	
	private float gravity = 20.0f;
	
	// Use this for initialization
	void Start () {
	}

	void FixedUpdate () {
		
		Vector3 v = Vector3.zero;
		// Inside FixedUpdate, Time.deltaTime equals the fixed step, so at 0.02 s each impulse is
		// 0.4 downward.
		v.y -= this.gravity*Time.deltaTime;
		
		rigidbody.AddForce(v, ForceMode.Impulse);

	}
	
	public void SetFallingDownMesh() {
		rigidbody.velocity = Vector3.zero;
		SingletonMonoBehaviour<MeshAndAnimationController>.Instance.SetFallingDown();
		SingletonMonoBehaviour<MeshAndAnimationController>.Instance.SetFallingDownMesh();
	}

}
