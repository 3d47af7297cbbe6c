// Part of the Unity engine stand-in: BoxCollider, an axis-aligned box (center, size) scaled by the lossy scale.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		Vector3 m_Center = new Vector3(0f, 0f, 0f);
		Vector3 m_Size = new Vector3(1f, 1f, 1f);

		public Vector3 center
		{
			get { return m_Center; }
			set { m_Center = value; }
		}

		public Vector3 size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		internal override void GetWorldBox(out Vector3 worldCenter, out Vector3 extents)
		{
			Vector3 scale = transform.lossyScale;
			worldCenter = ScaledOffset(transform.position, m_Center, scale);
			extents = new Vector3(System.Math.Abs(m_Size.x * scale.x) * 0.5f,
								  System.Math.Abs(m_Size.y * scale.y) * 0.5f,
								  System.Math.Abs(m_Size.z * scale.z) * 0.5f);
		}
	}
}
