/*
 * Drives the goal cat's celebration. Start attaches a texture switcher, and Find must be called
 * after it to locate the player, the cat's animator and its mouth material. Only then can Set
 * toggle the animation, or GetCenterX return the x midway between cat and player (cat at 4 and
 * player at 0 give 2).
 */
using UnityEngine;

public class GoalAnime : MonoBehaviour {
	GameObject player;
	GameObject cat;
	Animator catAnim;
	CatTextureSwitcher catTextureSwitcher;

	void Start(){
		catTextureSwitcher = gameObject.AddComponent<CatTextureSwitcher>();
	}
	
	// ゴール設置時に呼ぶ
	public void Find(){
		player = GameObject.Find("/Player").gameObject;
		GameObject goal = GameObject.Find("Goal");
		cat = GameObjectUtil.Find(goal, "Cat");
		catAnim = cat.GetComponent<Animator>();
		catTextureSwitcher.Mat = GameObjectUtil.Find(cat, "Cat_Mouth_Neutral").renderer.material;
	}

	public void Set(bool value){
		catAnim.SetBool("yeah", value);
		catTextureSwitcher.SetWarai();
	}

	// キャラクターの真ん中のX座標を返す
	public float GetCenterX(){
		// 真ん中を計算
		float centerX = (cat.transform.position.x + player.transform.position.x) / 2;
		return centerX;
	}
}
