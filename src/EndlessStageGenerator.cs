using UnityEngine;

/// <summary>
/// Builds the endless-mode shaft under one root object: walls, bats, spikes, food and clouds, a
/// floor under the spawn point, and the Activator that wakes the bats and food near the player.
/// DestroyObject tears all of it down.
/// </summary>
public class EndlessStageGenerator : MonoBehaviour {
	// Far higher than a player can climb in one game, so the shaft never ends.
	private const int height = 1000;

	private GameObject rootObj;
	private WallBuilder wallBuilder;
	private BatGenerator batGenerator;
	private PrickleGenerator prickleGenerator;
	private SweetGenerator sweetGenerator;
	private CloudGenerator cloudGenerator;
	private SinglePrefabGenerator floorGenerator;
	private GameObject activatorObj = null;

	// Use this for initialization
	private void Awake () {
		Logger.Log("");

		rootObj = new GameObject();
		rootObj.name = typeof(EndlessStageGenerator).FullName;

		wallBuilder = rootObj.AddComponent<WallBuilder>();
		wallBuilder.Init(rootObj);

		batGenerator = rootObj.AddComponent<BatGenerator>();
		batGenerator.Init(rootObj);

		prickleGenerator = rootObj.AddComponent<PrickleGenerator>();
		prickleGenerator.Init(rootObj);

		sweetGenerator = rootObj.AddComponent<SweetGenerator>();
		sweetGenerator.Init(rootObj);

		cloudGenerator = rootObj.AddComponent<CloudGenerator>();
		cloudGenerator.Init(rootObj);

		floorGenerator = rootObj.AddComponent<SinglePrefabGenerator>();
		floorGenerator.Init(rootObj, "Floor");
		floorGenerator.SetSinglePrefab(PrefabUtil.LoadResource("Stage/PrefabPart/Floor"));
	}

	public void GenerateObject() {
		wallBuilder.Generate(height);
		batGenerator.Generate(height);
		prickleGenerator.Generate(height);
		sweetGenerator.Generate(height);
		cloudGenerator.Generate(height);

		// The player spawns at (0, 1.5, 0) and lands on this floor.
		floorGenerator.CreateInstance(Vector3.zero);

		activatorObj = CreateActivator(new Vector3(0, 1.5f, 0));
	}

	public void DestroyObject() {
		wallBuilder.DestroyObject();
		batGenerator.DestroyObject();
		prickleGenerator.DestroyObject();
		sweetGenerator.DestroyObject();
		cloudGenerator.DestroyObject();
		floorGenerator.DestroyObject();

		if(activatorObj != null) {
			Destroy(activatorObj);
			activatorObj = null;
		}
	}

	/// <summary>
	/// The trigger box reaches 10 units from the player each way, more than the camera shows. The
	/// kinematic Rigidbody lets it meet colliders that have none, such as the food.
	/// </summary>
	private GameObject CreateActivator(Vector3 pos) {
		GameObject obj = GameObjectUtil.Create("Activator");
		obj.transform.position = pos;
		GameObjectUtil.SetChild(rootObj, obj);

		BoxCollider boxCollider = obj.AddComponent<BoxCollider>();
		boxCollider.isTrigger = true;
		boxCollider.size = new Vector3(20, 20, 20);

		Rigidbody body = obj.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.isKinematic = true;

		obj.AddComponent<Activator>();

		return obj;
	}
}
