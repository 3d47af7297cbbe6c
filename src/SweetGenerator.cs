/*
 * Scatters sweets picked at random from seven prefabs, one per ten units of height at x -2 to 2.
 * Each is three times its size, with rotation off until Activator switches it on.
 */
using UnityEngine;
using System.Collections.Generic;

public class SweetGenerator : Generator {
	
	private List<GameObject> prefabList = null;
	
	public void Init(GameObject parentObj) {
		Init(parentObj, "Sweet");
		
		prefabList = new List<GameObject>();
		
		prefabList.Add(PrefabUtil.LoadResource("Sweet/Cake"));
		prefabList.Add(PrefabUtil.LoadResource("Sweet/Donuts"));
		prefabList.Add(PrefabUtil.LoadResource("Sweet/Hambuger"));
		prefabList.Add(PrefabUtil.LoadResource("Sweet/HamEgg"));
		prefabList.Add(PrefabUtil.LoadResource("Sweet/IceCream"));
		prefabList.Add(PrefabUtil.LoadResource("Sweet/Milk"));
		prefabList.Add(PrefabUtil.LoadResource("Sweet/Waffle"));
	}

	public void Generate(int height) {
		int span = 10;
		for(int i=1; i<height; i++) {

			// With height 25, only i = 10 and 20 pass, giving two sweets.
			if(i%span != 0) continue;
			GenerateCloud(i);
		}
	}
	
	private void GenerateCloud(float height) {
		Vector3 pos = Vector3.zero;
		
		// 位置の決定
		pos.x = Random.Range(-2.0f, 2.0f);
		pos.y = Random.Range(height, height+2);
		
		// Integer Random.Range excludes the top, so all seven indices from 0 to 6 can occur.
		int index = Random.Range(0, prefabList.Count);
		GameObject prefab = prefabList[index];
		
		GameObject instance = CreateInstance(prefab, pos);
		RotateObject rotateObject = instance.GetComponent<RotateObject>();
		rotateObject.enabled = false;
		
		// サイズの決定
		float d = 3f;
		instance.transform.localScale = new Vector3(d, d, d);
	}
	
}
