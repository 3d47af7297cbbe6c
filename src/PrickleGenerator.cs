/*
 * Places prickle hazards at x -2.5 or 2.5, chosen at random, one per five units of height, with y
 * spread over five units.
 */
using UnityEngine;

public class PrickleGenerator : SinglePrefabGenerator {
	
	public void Init(GameObject parentObj) {
		Init(parentObj, "Prickle");
		SetSinglePrefab(PrefabUtil.LoadResource("Stage/PrefabPart/Prickle"));
	}

	public void Generate(int height) {
		int span = 5;
		for(int i=1; i<height; i++) {
			if(i%span != 0) continue;

			GeneratePrickle(i);
		}
	}

	private void GeneratePrickle(float height) {
		Vector3 pos = new Vector3();
		float basePosX = 2.5f;
		
		float basePosY = 0.0f;
		float marginPosY = 5f;

		// 位置の決定(横)
		if(CommonUtil.GetZeroOrOne() == 0) {
			pos.x = basePosX;
		} else {
			pos.x = -basePosX;
		}
		
		// 位置の決定(縦)
		basePosY = height;
		pos.y = Random.Range(basePosY, basePosY+marginPosY);
		
		GameObject instance = CreateInstance(pos);
		// Prickles on the right are turned 180 degrees, so they face the other way from those on
		// the left.
		if(pos.x > 0) {
			instance.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		}
	}

}
