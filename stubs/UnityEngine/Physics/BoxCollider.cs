// Part of the Unity engine stand-in: BoxCollider (center, size), as the axis-aligned box around the scaled, turned box.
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

		/// <summary>The box turns with the object: its center offset is rotated, and the extents are
		/// those of the axis-aligned box around the turned box.</summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Quaternion rot = transform.rotation;
				Vector3 e = new Vector3(System.Math.Abs(m_Size.x * scale.x) * 0.5f,
										System.Math.Abs(m_Size.y * scale.y) * 0.5f,
										System.Math.Abs(m_Size.z * scale.z) * 0.5f);
				Vector3 ax = rot * new Vector3(e.x, 0f, 0f), ay = rot * new Vector3(0f, e.y, 0f), az = rot * new Vector3(0f, 0f, e.z);
				Vector3 extents = new Vector3(System.Math.Abs(ax.x) + System.Math.Abs(ay.x) + System.Math.Abs(az.x),
											  System.Math.Abs(ax.y) + System.Math.Abs(ay.y) + System.Math.Abs(az.y),
											  System.Math.Abs(ax.z) + System.Math.Abs(ay.z) + System.Math.Abs(az.z));
				return new Bounds(transform.position + rot * Vector3.Scale(m_Center, scale), extents * 2f);
			}
		}
	}
}
