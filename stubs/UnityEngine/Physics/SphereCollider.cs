// Part of the Unity engine stand-in: SphereCollider, treated as the axis-aligned box around the sphere.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		float m_Radius = 0.5f;

		public float radius
		{
			get { return m_Radius; }
			set { m_Radius = value; }
		}

		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				float s = System.Math.Max(System.Math.Abs(scale.x), System.Math.Max(System.Math.Abs(scale.y), System.Math.Abs(scale.z)));
				float d = System.Math.Abs(m_Radius) * s * 2f;
				return new Bounds(transform.position, new Vector3(d, d, d));
			}
		}
	}
}
