/*
 * Keeps the singleton star particle effect on the player's x and y at a fixed depth of z = 1 each
 * frame. Stop clears the emitted particles first, so they vanish at once.
 */
using UnityEngine;

public class StarParticleController : SingletonMonoBehaviour<StarParticleController>{
	GameObject target;
	GameObject particleObj;
	ParticleSystem particle;

	void Awake(){
		base.Awake();

		target = GameObject.Find("/Player");
		particleObj = GameObject.Find("Star");
		particle = particleObj.GetComponent<ParticleSystem>();
	}
	
	void Update(){
		Vector3 position = target.transform.position;
		position.z = 1;

		particleObj.transform.position = position;
	}

	public void Play(){
		particle.Play();
	}
	
	public void Stop(){
		particle.Clear();
		particle.Stop();
	}
}
