// Part of the Unity engine stand-in: ContactPoint, one point of a Collision.
namespace UnityEngine
{
	public struct ContactPoint
	{
		Vector3 m_Point;
		Vector3 m_Normal;

		internal ContactPoint(Vector3 point, Vector3 normal)
		{
			m_Point = point;
			m_Normal = normal;
		}

		public Vector3 point { get { return m_Point; } }

		/// <summary>Points from the other collider toward the receiver.</summary>
		public Vector3 normal { get { return m_Normal; } }
	}
}
