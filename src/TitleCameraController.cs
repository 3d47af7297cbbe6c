/*
 * Finds the main camera on Awake; Set moves it to a fixed title position with a 60 degree field of
 * view.
 */
using UnityEngine;

public class TitleCameraController : MonoBehaviour{
	GameObject cameraObj;

	void Awake(){
		cameraObj = GameObject.Find("/Main Camera");
	}

	void Update(){}

	// タイトル画面用のカメラ位置と画角を設定
	public void Set(){
		cameraObj.transform.position = new Vector3(-10, 1.3f, -5);
		cameraObj.camera.fieldOfView = 60;
	}
}
