using UnityEngine;

// 速度のユーティリティ
public class VelocityUtil : MonoBehaviour
{
	/// <summary>
	/// Sets the vertical velocity and keeps the horizontal ones.
	/// </summary>
	public static void SetVelocityY(Rigidbody rigidbody, float y)
	{
		Vector3 velocity = rigidbody.velocity;
		velocity.y = y;
		rigidbody.velocity = velocity;
	}
}
