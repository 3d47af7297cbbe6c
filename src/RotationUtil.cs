using UnityEngine;

// 回転のユーティリティ
public class RotationUtil : MonoBehaviour
{
	/// <summary>
	/// Sets one Euler angle, in degrees, and keeps the other two.
	/// </summary>
	public static void SetRotationX(Transform transform, float x)
	{
		Vector3 angles = transform.eulerAngles;
		angles.x = x;
		transform.eulerAngles = angles;
	}

	public static void SetRotationZ(Transform transform, float z)
	{
		Vector3 angles = transform.eulerAngles;
		angles.z = z;
		transform.eulerAngles = angles;
	}
}
