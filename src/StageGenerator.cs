/*
 * Builds a stage from one prefab under a new root object, with clouds around it that share the
 * root and are destroyed along with it.
 */
using UnityEngine;


public class StageGenerator : SinglePrefabGenerator {
	private GameObject rootObj;
	private CloudGenerator cloudGenerator;
	
	// Use this for initialization
	private void Awake () {
		Logger.Log("");

		rootObj = new GameObject();
		rootObj.name = typeof(StageGenerator).FullName;
		Init(rootObj, "Stage");

		cloudGenerator = rootObj.AddComponent<CloudGenerator>();
		cloudGenerator.Init(rootObj);
	}
	
	/// <summary>
	/// Each call loads a prefab and adds another stage plus 444 clouds (heights 2 to 148 in steps
	/// of two, six per row, x from -5 to 55) under the same root.
	/// </summary>
	public void GenerateObject(string path) {
		// 全体のプレハブの生成
		SetSinglePrefab(PrefabUtil.LoadResource(path));
		GameObject stage = CreateInstance(Vector3.zero);
		// Parts start as they do in editor test play.
		foreach(Transform part in stage.transform) ComponentEnabler.EnableComponentByType(part.gameObject);

		// 雲の生成
		cloudGenerator.Generate(150, -5f, 55f, 6);
	}

	public override void DestroyObject() {
		base.DestroyObject();
		cloudGenerator.DestroyObject();
	}
}
