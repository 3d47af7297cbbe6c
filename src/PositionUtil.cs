using UnityEngine;

// 座標のユーティリティ
public class PositionUtil : MonoBehaviour
{
	/// <summary>
	/// Each setter changes one component of the world position and keeps the other two.
	/// </summary>
	public static void SetPositionX(Transform transform, float x)
	{
		Vector3 pos = transform.position;
		pos.x = x;
		transform.position = pos;
	}

	public static void SetPositionY(Transform transform, float y)
	{
		Vector3 pos = transform.position;
		pos.y = y;
		transform.position = pos;
	}

	public static void SetPositionZ(Transform transform, float z)
	{
		Vector3 pos = transform.position;
		pos.z = z;
		transform.position = pos;
	}

	/// <summary>
	/// Each setter changes one component of the local position and keeps the other two.
	/// </summary>
	public static void SetLocalPositionX(Transform transform, float x)
	{
		Vector3 pos = transform.localPosition;
		pos.x = x;
		transform.localPosition = pos;
	}

	public static void SetLocalPositionY(Transform transform, float y)
	{
		Vector3 pos = transform.localPosition;
		pos.y = y;
		transform.localPosition = pos;
	}

	public static void SetLocalPositionZ(Transform transform, float z)
	{
		Vector3 pos = transform.localPosition;
		pos.z = z;
		transform.localPosition = pos;
	}
}
