using UnityEngine;

public class Coin : MonoBehaviour {
	private Rotator rotator;

	// Use this for initialization
	void Start () {
		// Needs a child named Coin, or .gameObject throws here.
		GameObject coin = gameObject.transform.Find("Coin").gameObject;
		// 設定等で制御したいので生溶接にしない
		rotator = this.gameObject.AddComponent<Rotator>();
		rotator.Set(coin,new Vector3(0,90,0));
		rotator.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
