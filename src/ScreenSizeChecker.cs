using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sends "OnScreenSizeChanged" to every registered object once after it is registered, and again
/// whenever the screen size or the camera's pixel size changes. Nothing in the scene carries it:
/// AddTarget creates the object that polls every frame when there is none (again after it was
/// destroyed).
/// </summary>
public class ScreenSizeChecker : MonoBehaviour
{
	const string OnScreenSizeChanged = "OnScreenSizeChanged";

	static ScreenSizeChecker instance;

	List<GameObject> targetList = new List<GameObject>();
	/// <summary>
	/// Targets that have not had their first message yet. It is sent on the next Update, when
	/// the components of the target have been added.
	/// </summary>
	List<GameObject> newTargetList = new List<GameObject>();

	int screenWidth;
	int screenHeight;
	float cameraWidth;
	float cameraHeight;

	public static void AddTarget(GameObject target)
	{
		if (instance == null)
		{
			GameObject gameObj = GameObjectUtil.Create(typeof(ScreenSizeChecker).Name);
			instance = gameObj.AddComponent<ScreenSizeChecker>();
			instance.SaveSize();
		}

		instance.targetList.Add(target);
		instance.newTargetList.Add(target);
	}

	void Update()
	{
		// Destroyed targets compare equal to null and are dropped.
		targetList.RemoveAll(target => target == null);
		newTargetList.RemoveAll(target => target == null);

		if (IsSizeChanged())
		{
			SaveSize();
			newTargetList.Clear();
			SendToAll(new List<GameObject>(targetList));
		}
		else if (0 < newTargetList.Count)
		{
			List<GameObject> sendList = new List<GameObject>(newTargetList);
			newTargetList.Clear();
			SendToAll(sendList);
		}
	}

	/// <summary>
	/// Takes a copy, so a receiver may register further targets while it runs.
	/// </summary>
	void SendToAll(List<GameObject> sendList)
	{
		foreach (GameObject target in sendList)
		{
			target.SendMessage(OnScreenSizeChanged);
		}
	}

	bool IsSizeChanged()
	{
		Camera cam = Camera.main;
		float camWidth = (cam != null) ? cam.pixelWidth : 0f;
		float camHeight = (cam != null) ? cam.pixelHeight : 0f;

		return screenWidth != Screen.width || screenHeight != Screen.height
			|| cameraWidth != camWidth || cameraHeight != camHeight;
	}

	void SaveSize()
	{
		Camera cam = Camera.main;
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		cameraWidth = (cam != null) ? cam.pixelWidth : 0f;
		cameraHeight = (cam != null) ? cam.pixelHeight : 0f;
	}
}
