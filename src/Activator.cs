/*
 * Keeps this trigger volume on the player and, as objects enter or leave it, switches their
 * movement scripts on or off, so bats and sweets only move while near the player.
 */
using UnityEngine;

public class Activator : MonoBehaviour {
	
	private GameObject player;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("/Player");
	}
	
	// Update is called once per frame
	void Update () {
		
		// Stays still if nothing was found at "/Player" in Start.
		if(player == null) return;
		
		gameObject.transform.position = player.transform.position;
		
	}
	
	void OnTriggerEnter(Collider col) {
		SetEnable(col.gameObject, true);
	}
	void OnTriggerExit(Collider col) {
		SetEnable(col.gameObject, false);
	}
	
	/// <summary>
	/// Objects with these name prefixes must carry the matching component, and bats also need a
	/// Rigidbody.
	/// </summary>
	void SetEnable(GameObject obj, bool enable) {
		if(obj.name.StartsWith("BatHorizontal")) {
			BatHorizontal moving = obj.GetComponent<BatHorizontal>();
			moving.enabled = enable;
			obj.rigidbody.velocity = Vector3.zero;
		
		}
		if(obj.name.StartsWith("BatVertical")) {
			BatVertical moving = obj.GetComponent<BatVertical>();
			moving.enabled = enable;
			obj.rigidbody.velocity = Vector3.zero;
		}
		if(obj.name.StartsWith("Sweet")) {
			RotateObject moving = obj.GetComponent<RotateObject>();
			moving.enabled = enable;
		}
	}
}
