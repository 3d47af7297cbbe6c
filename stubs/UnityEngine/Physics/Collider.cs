// Part of the Unity engine stand-in: Collider, the base of the plain axis-aligned box colliders.
namespace UnityEngine
{
	public abstract class Collider : Component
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
		public abstract Bounds bounds { get; }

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
	}
}
