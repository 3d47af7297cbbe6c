/*
 * Moves a target around its parent's origin on the local X-Z plane. Each frame adds Theta radians
 * to the accumulated angle and places the target at Radius times that angle's cosine and sine.
 * Nothing moves until a target is set.
 */
using UnityEngine;

public class RotateByCenter : MonoBehaviour{
	GameObject target;
	float theta;
	float radius;
	float radians;
	
	void Start(){}

	void Update(){
		if(target == null) return;
		
		radians += theta;

		PositionUtil.SetLocalPositionX(target.transform, radius * Mathf.Cos(radians));
		PositionUtil.SetLocalPositionZ(target.transform, radius * Mathf.Sin(radians));
	}

	public GameObject Target{
		get{return target;}
		set{target = value;}
	}
	
	public float Theta{
		get{return theta;}
		set{theta = value;}
	}
	
	public float Radius{
		get{return radius;}
		set{radius = value;}
	}

	public void Set(GameObject target, float theta, float radius){
		this.target = target;
		this.theta = theta;
		this.radius = radius;
	}
}
