// Part of the Unity engine stand-in: RaycastHit, what Physics.Raycast reports.
namespace UnityEngine
{
	public struct RaycastHit
	{
		Collider m_Collider;

		internal RaycastHit(Collider collider)
		{
			m_Collider = collider;
		}

		public Collider collider { get { return m_Collider; } }
	}
}
