// Part of the Unity engine stand-in: Collision, what OnCollisionEnter/Stay/Exit receive about the other side.
namespace UnityEngine
{
	public class Collision
	{
		Collider m_Collider;
		Rigidbody m_Rigidbody;
		ContactPoint[] m_Contacts;

		internal Collision(Collider collider, Rigidbody rigidbody, ContactPoint[] contacts)
		{
			m_Collider = collider;
			m_Rigidbody = rigidbody;
			m_Contacts = contacts;
		}

		/// <summary>The other side's collider.</summary>
		public Collider collider { get { return m_Collider; } }

		/// <summary>As in Unity: the other Rigidbody's object when there is one, else the other collider's.</summary>
		public GameObject gameObject
		{
			get { return m_Rigidbody != null ? m_Rigidbody.gameObject : m_Collider.gameObject; }
		}

		/// <summary>One point while touching; empty in OnCollisionExit.</summary>
		public ContactPoint[] contacts { get { return m_Contacts; } }
	}
}
