using UnityEngine;

// uGUIのRectTransformのユーティリティ
public class RectTransformUtil : MonoBehaviour
{
	/// <summary>
	/// Sets the local position of a UI object, relative to its parent panel.
	/// </summary>
	public static void SetLocalPosition(GameObject obj, Vector3 pos)
	{
		obj.transform.localPosition = pos;
	}
}
