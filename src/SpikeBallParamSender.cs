/*
 * Copies the inspector-set path points, speed and turn flag onto the SpikeBall on the same object
 * and calls Init only after they are set. It then removes itself.
 */
using UnityEngine;

public class SpikeBallParamSender:MonoBehaviour{
	[SerializeField] GameObject[] pointList;
	[SerializeField] bool isTurn = false;
	[SerializeField] float speed = 1;

	//===============================================//
	// Unityイベント
	//===============================================//
	void Start () {
		SpikeBall spikeBall = GetComponent<SpikeBall>();
		if (spikeBall != null) {
			foreach(GameObject obj in pointList)spikeBall.AddPoint(obj);
			spikeBall.Speed = speed;
			spikeBall.IsTurn = isTurn;
			spikeBall.Init();
		} else {
			Logger.LogError("SpikeBall is null");
		}
		// 使わないので削除
		Destroy(this);
	}
}
