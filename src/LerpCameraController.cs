/*
 * Eases the camera's offset from the target and its field of view from a start to an end vector
 * over a given time. The x of each vector is the field of view, y the height above and z the
 * distance back. SetLerp restarts the blend.
 */
using UnityEngine;

public class LerpCameraController : SingletonMonoBehaviour<LerpCameraController> {
	
	public GameObject target;
	private GameObject cameraObj;
	
	private Vector3 startOffset;
	private Vector3 endOffset;
	private float time;
	private float step;

	private bool isFollowX = false;
	
	// Use this for initialization
	void Awake () {
		base.Awake();
		
		cameraObj = GameObject.Find("/Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
		
		// step passes 1 after time seconds; Mathf.Lerp clamps it, so the values then hold at the
		// end vector.
		step += Time.deltaTime/time;
		
		float lerpX = Mathf.Lerp(startOffset.x, endOffset.x, step);
		float lerpY = Mathf.Lerp(startOffset.y, endOffset.y, step);
		float lerpZ = Mathf.Lerp(startOffset.z, endOffset.z, step);
		
		Vector3 pos = target.transform.position;
		if(!isFollowX) {
			pos.x = cameraObj.transform.position.x;
		}
		pos.y += lerpY;
		pos.z -= lerpZ;
		
		cameraObj.transform.position = pos;
		cameraObj.camera.fieldOfView = lerpX;
	}
	
	public void SetLerp(Vector3 start, Vector3 end, float time) {
		this.startOffset = start;
		this.endOffset = end;
		this.time = time;
		
		this.step = 0.0f;
	}

	public void SetFollowX() {
		isFollowX = true;
	}

	public void SetX(float posX) {
		isFollowX = false;
		PositionUtil.SetPositionX(cameraObj.transform, posX);
	}
}
