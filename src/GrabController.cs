using UnityEngine;

/// <summary>
/// Only holds the grab flag; other components set and read it.
/// </summary>
public class GrabController : MonoBehaviour {
	
	private bool isGrabbing = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionExit (Collision collision) {
	}


	// 外部参照
	public bool IsGrabbing { get { return isGrabbing; } set { isGrabbing = value; } }
}
