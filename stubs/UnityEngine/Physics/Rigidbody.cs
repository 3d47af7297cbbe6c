// Part of the Unity engine stand-in: Rigidbody, a body moved by the plain physics step (PhysicsWorld).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		Vector3 m_Velocity = new Vector3(0f, 0f, 0f);
		bool m_UseGravity = true;
		bool m_IsKinematic;

		public Vector3 velocity
		{
			get { return m_Velocity; }
			set { m_Velocity = value; }
		}

		public bool useGravity
		{
			get { return m_UseGravity; }
			set { m_UseGravity = value; }
		}

		public bool isKinematic
		{
			get { return m_IsKinematic; }
			set { m_IsKinematic = value; }
		}

		/// <summary>The transform's world position.</summary>
		public Vector3 position
		{
			get { return transform.position; }
		}

		/// <summary>Collected and applied at the next physics step, as in Unity; ignored on kinematic bodies.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			PhysicsWorld.AddForce(this, force, mode);
		}
	}
}
