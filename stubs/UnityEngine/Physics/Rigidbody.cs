// Part of the Unity engine stand-in: Rigidbody, a body moved by the plain physics step (PhysicsWorld).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		Vector3 m_Velocity = new Vector3(0f, 0f, 0f);
		Vector3 m_AngularVelocity = new Vector3(0f, 0f, 0f);
		float m_Mass = 1f;
		bool m_UseGravity = true;
		bool m_IsKinematic;

		public Vector3 velocity
		{
			get { return m_Velocity; }
			set { m_Velocity = value; }
		}

		/// <summary>Radians per second, world axes; changed by AddTorque.</summary>
		internal Vector3 angularVelocity
		{
			get { return m_AngularVelocity; }
			set { m_AngularVelocity = value; }
		}

		public float mass
		{
			get { return m_Mass; }
			set { m_Mass = value; }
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
			set { transform.position = value; }
		}

		/// <summary>Collected and applied at the next physics step, as in Unity; ignored on kinematic bodies.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			PhysicsWorld.AddForce(this, force, mode, false);
		}

		public void AddTorque(Vector3 torque)
		{
			AddTorque(torque, ForceMode.Force);
		}

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			PhysicsWorld.AddForce(this, torque, mode, true);
		}
	}
}
