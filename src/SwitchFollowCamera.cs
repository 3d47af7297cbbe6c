/*
 * While the player stays inside this trigger, it sets the camera either to a wider x-following
 * view (z offset 12) or to a fixed view at x 0 (z offset 7.5), depending on enable.
 */
using UnityEngine;

public class SwitchFollowCamera : MonoBehaviour {
	
	public bool enable = true;
	
	private GameObject target;
	private FollowCameraController fcc;
	// Use this for initialization
	void Awake () {
		target = GameObject.Find("Player");
		fcc = target.GetComponent<FollowCameraController>();
	}

	void OnTriggerStay (Collider col) {
		
		if(!col.gameObject.name.Contains(target.name)) return;
		
		if(enable) {
			fcc.SetCameraPos(2, 12, 60);
			fcc.EnableFollowX();
		} else {
			fcc.SetCameraPos(2, 7.5f, 60);
			fcc.DisableFollowX(0);
			
		}
		
	}
}
