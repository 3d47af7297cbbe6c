/*
 * Places horizontally moving bats at random spots up a vertical stage, one per five units of
 * height, with movement left off until Activator switches it on.
 */
using UnityEngine;

public class BatGenerator : SinglePrefabGenerator {
	
	public void Init(GameObject parentObj) {
		Init(parentObj, "BatHorizontal");
		SetSinglePrefab(PrefabUtil.LoadResource("Stage/PrefabPart/BatHorizontal"));
	}

	public void Generate(int height) {
		int span = 5;
		for(int i=1; i<height; i++) {
			// With height 12, only i = 5 and 10 pass, giving two bats.
			if(i%span != 0) continue;

			GenerateBat(i);
		}
	}

	private void GenerateBat(float height) {
		Vector3 pos = new Vector3();
		float basePosX = 0.0f;
		float marginPosX = 1.7f;
		
		float basePosY = 0.0f;
		float marginPosY = 5f;
		
		// 位置の決定
		pos.x = Random.Range(basePosX-marginPosX, basePosX+marginPosX);
		basePosY = height;
		pos.y = Random.Range(basePosY, basePosY+marginPosY);
		
		GameObject instance = CreateInstance(pos);
		BatHorizontal moving = instance.GetComponent<BatHorizontal>();
		moving.enabled = false;
		
	}

}
