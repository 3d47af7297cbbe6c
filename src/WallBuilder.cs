/*
 * Stacks wall blocks in two columns at x -3 and 3, one per whole y from 0 to height-1, so height
 * 100 gives 200 blocks and height 0 gives none.
 */
using UnityEngine;

public class WallBuilder : SinglePrefabGenerator {
	
	public void Init(GameObject parentObj) {
		Init(parentObj, "Wall");
		
		SetSinglePrefab(PrefabUtil.LoadResource("Stage/PrefabPart/Wall"));
		
	}
	
	public void Generate(int height) {
		Generate(height, -3.0f);
		Generate(height, 3.0f);
	}
	
	private void Generate(int height, float posX) {
		Vector3 pos = Vector3.zero;
		pos.x = posX;
		
		for(int i=0; i<height; i++) {
			pos.y = i;
			
			CreateInstance(pos);
		}
	}
	
}
