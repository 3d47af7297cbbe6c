/*
 * Places the main camera each frame at a fixed offset from the target, by default 2 above and 7.5
 * toward negative z, keeping the camera's own x unless x-following is on. SwitchFollowCamera
 * changes these offsets, the field of view and the x mode at run time.
 */
using UnityEngine;

public class FollowCameraController : SingletonMonoBehaviour<FollowCameraController> {
		
	public GameObject target;	// キャラクター
	private GameObject cameraObj;
	private float distanceAwayY = 2f;
	private float distanceAwayZ = 7.5f;
	
	private bool followX = false;

	// Use this for initialization
	void Awake () {
		base.Awake();

		cameraObj = GameObject.Find("/Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = target.transform.position;
		if(!followX) {
			// Example: a target at (1, 10, 0) with camera x 0 gives a camera at (0, 12, -7.5).
			pos.x = cameraObj.transform.position.x;
		}
		pos.y += distanceAwayY;
		pos.z -= distanceAwayZ;
		
		cameraObj.transform.position = pos;
	}

	public void SetCameraPos(float distanceAwayY, float distanceAwayZ, float fov) {
		DistanceAwayY = distanceAwayY;
		DistanceAwayZ = distanceAwayZ;
		cameraObj.camera.fieldOfView = fov;
	}

	public void EnableFollowX() {
		followX = true;
	}
	public void DisableFollowX(float posX) {
		followX = false;
		
		PositionUtil.SetPositionX(cameraObj.transform, posX);
	}
	
	
	public float DistanceAwayY {
		get { return distanceAwayY; }
		set { distanceAwayY = value; }
	}
	public float DistanceAwayZ {
		get { return distanceAwayZ; }
		set { distanceAwayZ = value; }
	}
}
