/*
 * Orients and offsets the "girl" child mesh and sets its Animator's bool parameters for the
 * player's states. Each Set method first clears every bool in nameList, so at most one of those
 * parameters is true after the call, and SetStand leaves all of them false.
 */
using UnityEngine;
using System.Collections.Generic;

public class MeshAndAnimationController : SingletonMonoBehaviour<MeshAndAnimationController> {

	private GameObject girl;
	private Animator anim;
	
	// アニメのbool変数リスト
	private List<string> nameList;

	
	// Use this for initialization
	void Awake () {
		base.Awake();

		girl = transform.Find("girl").gameObject;
		anim = girl.GetComponent<Animator>();

		nameList = new List<string>();
		nameList.Add("jumping");
		nameList.Add("grabbing");
		nameList.Add("fallingDown");

		nameList.Add("joy");
		nameList.Add("yeah");
	}
	
	
	/// <summary>
	/// Later blocks override earlier ones, so grabbing wins when jumping and grabbing are both
	/// true. While jumping with zero speed, the mesh is left as it was.
	/// </summary>
	public void SetMeshDirection(bool jumping, bool grabbing, float horizontalSpeed) {
		
		// ---------------------------------------------
		// ジャンプ中、掴み中以外はすり替わり
		if(!jumping && !grabbing) {
			// Standing still turns the mesh to 180 degrees; moving turns it to face the sign of
			// horizontalSpeed.
			if(horizontalSpeed == 0) {
				girl.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
			} else if(horizontalSpeed < 0) {
				girl.transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
			} else {
				girl.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			}
			
			PositionUtil.SetLocalPositionX(girl.transform, 0.0f);
		}
		
		// ---------------------------------------------
		// ジャンプ中
		if(jumping && horizontalSpeed < 0) {
			girl.transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
			PositionUtil.SetLocalPositionX(girl.transform, 0.0f);
		} else if(jumping && horizontalSpeed > 0) {
			girl.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			PositionUtil.SetLocalPositionX(girl.transform, 0.0f);
			
		}
		
		// ---------------------------------------------
		// 壁登り中
		if(grabbing && horizontalSpeed < 0) {
			// Grabbing uses the opposite yaw to jumping for the same speed sign and shifts the
			// mesh 0.5 in the direction of that sign: speed -15 gives yaw 90 and local x -0.5.
			girl.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			PositionUtil.SetLocalPositionX(girl.transform, -0.5f);
		} else if(grabbing && horizontalSpeed > 0) {
			girl.transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
			PositionUtil.SetLocalPositionX(girl.transform, 0.5f);
		}
	}
	
	
	public void SetFallingDown() {
		DisableAnimeParameters();
		anim.SetBool("fallingDown", true);
	}
	
	public void SetFallingDownMesh() {
		girl.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		PositionUtil.SetLocalPositionX(girl.transform, 0.0f);
	}
	
	public void SetStand() {
		DisableAnimeParameters();
	}
	
	public void SetJumping() {
		DisableAnimeParameters();
		anim.SetBool("jumping", true);
	}

	public void SetGrabbing() {
		DisableAnimeParameters();
		anim.SetBool("grabbing", true);
	}

	public void SetJoy() {
		DisableAnimeParameters();
		anim.SetBool("joy", true);
	}

	public void SetYeah() {
		DisableAnimeParameters();
		anim.SetBool("yeah", true);
	}

	/// <summary>
	/// Only names in nameList are reset; any other Animator parameters keep their values.
	/// </summary>
	private void DisableAnimeParameters() {
		foreach(string name in nameList) {
			anim.SetBool(name, false);
		}
	}
}
