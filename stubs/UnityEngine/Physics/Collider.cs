// Part of the Unity engine stand-in: Collider, the base of the plain axis-aligned box colliders.
namespace UnityEngine
{
	public class Collider : Component
	{
		bool m_Enabled = true;
		bool m_IsTrigger;

		/// <summary>A disabled collider takes no part in contacts, push-out or raycasts.</summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public bool isTrigger
		{
			get { return m_IsTrigger; }
			set { m_IsTrigger = value; }
		}

		/// <summary>World-space axis-aligned box (around a box collider as turned).</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 center, extents;
				GetWorldBox(out center, out extents);
				return new Bounds(center, new Vector3(extents.x * 2f, extents.y * 2f, extents.z * 2f));
			}
		}

		/// <summary>The Rigidbody on this object or, failing that, on its nearest ancestor.</summary>
		internal Rigidbody AttachedBody()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
				if (body != null) return body;
			}
			return null;
		}

		internal virtual void GetWorldBox(out Vector3 center, out Vector3 extents)
		{
			center = transform.position;
			extents = new Vector3(0f, 0f, 0f);
		}

		internal static Vector3 ScaledOffset(Vector3 position, Vector3 localCenter, Vector3 scale)
		{
			return new Vector3(position.x + localCenter.x * scale.x,
							   position.y + localCenter.y * scale.y,
							   position.z + localCenter.z * scale.z);
		}
	}
}
