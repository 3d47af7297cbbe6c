using UnityEngine;

/// <summary>
/// Base of the stage generators. Init makes a container named after the generator class under the
/// given parent, and every instance made here is put in it under the name given to Init, so that
/// name checks such as "Sweet" or "BatHorizontal" find them.
/// </summary>
public class Generator : MonoBehaviour {

	private GameObject rootObj = null;
	private string instanceName;

	/// <summary>
	/// Called from the subclasses' own Init, not from Awake, because StageGenerator hides Awake.
	/// </summary>
	public void Init(GameObject parentObj, string name) {
		instanceName = name;

		rootObj = GameObjectUtil.Create(GetType().Name);
		GameObjectUtil.SetChild(parentObj, rootObj);
	}

	/// <summary>
	/// The instance gets the identity rotation and is named after Init's name, not "<prefab>(Clone)".
	/// </summary>
	public GameObject CreateInstance(GameObject prefab, Vector3 pos) {
		GameObject instance = GameObjectUtil.CopyGameObject(prefab, pos);
		instance.name = instanceName;
		GameObjectUtil.SetChild(rootObj, instance);

		return instance;
	}

	/// <summary>
	/// Destroys every instance made so far; the container stays for the next generation. Does
	/// nothing when nothing was made.
	/// </summary>
	public virtual void DestroyObject() {
		if(rootObj == null) return;

		foreach(Transform instance in rootObj.transform) {
			Destroy(instance.gameObject);
		}
	}
}
