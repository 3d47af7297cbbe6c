using UnityEngine;

/// <summary>
/// A generator that makes every instance from one prefab. The prefab can be replaced between calls.
/// </summary>
public class SinglePrefabGenerator : Generator {

	private GameObject singlePrefab = null;

	public void SetSinglePrefab(GameObject prefab) {
		singlePrefab = prefab;
	}

	public GameObject CreateInstance(Vector3 pos) {
		return CreateInstance(singlePrefab, pos);
	}
}
