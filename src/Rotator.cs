/*
 * Spins a target each frame by EulerAngles scaled by frame time, so the vector is in degrees per
 * second; a target must be set before the first Update.
 */
using UnityEngine;

public class Rotator : MonoBehaviour{
	GameObject target;
	Vector3 eulerAngles;

	void Start(){}

	void Update(){
		target.transform.Rotate(eulerAngles * Time.deltaTime);
	}

	public GameObject Target{
		get{return target;}
		set{target = value;}
	}

	public Vector3 EulerAngles{
		get{return eulerAngles;}
		set{eulerAngles = value;}
	}

	public void Set(GameObject target, Vector3 eulerAngles){
		this.target = target;
		this.eulerAngles = eulerAngles;
	}
}
