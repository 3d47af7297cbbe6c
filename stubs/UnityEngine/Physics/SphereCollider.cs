// Part of the Unity engine stand-in: SphereCollider, treated as the axis-aligned box around the sphere.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		Vector3 m_Center = new Vector3(0f, 0f, 0f);
		float m_Radius = 0.5f;

		public Vector3 center
		{
			get { return m_Center; }
			set { m_Center = value; }
		}

		public float radius
		{
			get { return m_Radius; }
			set { m_Radius = value; }
		}

		internal override void GetWorldBox(out Vector3 worldCenter, out Vector3 extents)
		{
			Vector3 scale = transform.lossyScale;
			worldCenter = ScaledOffset(transform.position, m_Center, scale);
			float s = System.Math.Max(System.Math.Abs(scale.x), System.Math.Max(System.Math.Abs(scale.y), System.Math.Abs(scale.z)));
			float r = System.Math.Abs(m_Radius) * s;
			extents = new Vector3(r, r, r);
		}
	}
}
