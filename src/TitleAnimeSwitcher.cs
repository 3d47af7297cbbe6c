/*
 * Animates the title characters. Start locates the girl and the cat, attaches texture switchers
 * and sets both to the same expression. Update then picks a random pose pair every ten seconds of
 * real time, and each pose sets mode values on both animators and shifts each character's local
 * height.
 */
using UnityEngine;

public class TitleAnimeSwitcher : MonoBehaviour{
	const float INTERVAL = 10.0f;
	float oldTime = 0;
	
	GameObject girl;
	Animator girlAnim;
	GameObject cat;
	Animator catAnim;

	GirlTextureSwitcher girlTextureSwitcher;
	CatTextureSwitcher catTextureSwitcher;

	void Start(){
		GameObject charaRoot = GameObject.Find("/TitileCharacter");

		girl = GameObjectUtil.Find(charaRoot, "girl");
		girlAnim = girl.GetComponent<Animator>();
		
		cat = GameObjectUtil.Find(charaRoot, "Cat");
		catAnim = cat.GetComponent<Animator>();

		girlTextureSwitcher = gameObject.AddComponent<GirlTextureSwitcher>();
		girlTextureSwitcher.Mat = girl.gameObject.transform.Find("girl").renderer.material;

		catTextureSwitcher = gameObject.AddComponent<CatTextureSwitcher>();
		catTextureSwitcher.Mat = GameObjectUtil.Find(cat, "Cat_Mouth_Neutral").renderer.material;

		girlTextureSwitcher.SetWarai();
		catTextureSwitcher.SetWarai();
	}

	void Update(){
		// Uses real time since startup, so the timer ignores time scale. Because oldTime starts at
		// 0, the first switch comes once ten seconds have passed since the application started,
		// which may already be true on the first frame.
		var curTime = Time.realtimeSinceStartup - oldTime;

		if (curTime >= INTERVAL){
			Switch();
			oldTime = Time.realtimeSinceStartup;
		}
	}

	void Switch(){
		// Integer Random.Range excludes the upper bound, giving one of cases 0 to 5 with equal
		// odds.
		int random = Random.Range(0, 6);

		switch (random){
			case 0:
				girlAnim.SetInteger("mode", 0);
				catAnim.SetInteger("mode", 0);
				PositionUtil.SetLocalPositionY(girl.transform, -0.01f);
				PositionUtil.SetLocalPositionY(cat.transform, -0.04f);
				break;
			case 1:
				girlAnim.SetInteger("mode", 11);
				catAnim.SetInteger("mode", 12);
				PositionUtil.SetLocalPositionY(girl.transform, -0.00f);
				PositionUtil.SetLocalPositionY(cat.transform, -0.06f);
				break;
			case 2:
				girlAnim.SetInteger("mode", 21);
				catAnim.SetInteger("mode", 22);
				PositionUtil.SetLocalPositionY(girl.transform, -0.02f);
				PositionUtil.SetLocalPositionY(cat.transform, -0.07f);
				break;
			case 3:
				girlAnim.SetInteger("mode", 31);
				catAnim.SetInteger("mode", 31);
				PositionUtil.SetLocalPositionY(girl.transform, -0.02f);
				PositionUtil.SetLocalPositionY(cat.transform, -0.04f);
				break;
			case 4:
				girlAnim.SetInteger("mode", 41);
				catAnim.SetInteger("mode", 42);
				PositionUtil.SetLocalPositionY(girl.transform, -0.10f);
				PositionUtil.SetLocalPositionY(cat.transform, -0.10f);
				break;
			case 5:
				girlAnim.SetInteger("mode", 51);
				catAnim.SetInteger("mode", 52);
				PositionUtil.SetLocalPositionY(girl.transform, -0.00f);
				PositionUtil.SetLocalPositionY(cat.transform, -0.00f);
				break;
			default:
				Logger.LogWarning(string.Empty);
    			break;
		}
	}
}
