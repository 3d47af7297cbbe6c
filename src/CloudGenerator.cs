/*
 * Scatters randomly chosen cloud prefabs over a vertical range, one or more per two units of
 * height, at random x, depth and size. Init loads the twelve prefabs and must run before Generate.
 */
using UnityEngine;
using System.Collections.Generic;

public class CloudGenerator : Generator {
	
	private List<GameObject> prefabList = null;

	public void Init(GameObject parentObj) {
		Init(parentObj, "Cloud");

		prefabList = new List<GameObject>();

		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud01"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud02"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud03"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud04"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud05"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud06"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud07"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud08"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud09"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud10"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud11"));
		prefabList.Add(PrefabUtil.LoadResource("Cloud/Cloud12"));
	}
	
	public void Generate(int height) {
		// The default band is x from -3 to 3, with one cloud per row.
		Generate(height, -3.0f, 3.0f, 1);
	}
	
	public void Generate(int height, float minX, float maxX, int repeat) {
		int span = 2;
		for(int i=1; i<height; i++) {

			// For height 10 and repeat 6, rows i = 2, 4, 6 and 8 each get six clouds, 24 in all.
			if(i%span != 0) continue;
			for(int j=1; j<=repeat; j++) {
				GenerateCloud(i, minX, maxX);
			}
		}
	}

	private void GenerateCloud(float height, float minX, float maxX) {
		Vector3 pos = Vector3.zero;

		// 位置の決定
		pos.x = Random.Range(minX, maxX);
		pos.y = Random.Range(height, height+2);
		// A depth of 5 to 20 puts clouds behind objects placed at z 0.
		pos.z = Random.Range(5.0f, 20.0f);

		// The integer overload excludes its upper bound, so index runs from 0 to Count-1.
		int index = Random.Range(0, prefabList.Count);
		GameObject prefab = prefabList[index];

		GameObject instance = CreateInstance(prefab, pos);

		// サイズの決定
		float d = Random.Range(1.0f, 5.0f);
		instance.transform.localScale = new Vector3(d, d, d);
	}
}
