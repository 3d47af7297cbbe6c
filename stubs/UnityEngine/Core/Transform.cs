// Part of the Unity engine stand-in: Transform (hierarchy, local and world placement).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.one;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>
		/// Unlike Unity, which derives lossyScale from the world matrix, this stub multiplies the
		/// parents' scales axis by axis and ignores their rotations, so under a turned, unevenly
		/// scaled parent the two differ.
		/// </summary>
		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent) { SetParent(parent, true); }

		/// <summary>worldPositionStays keeps the world placement; false keeps the local one.</summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 wp = position;
			Quaternion wr = rotation;
			Vector3 ws = lossyScale;
			bool wasActive = owner.activeInHierarchy;
			Detach();
			parentTransform = parent;
			if (parent != null) parent.children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				localScl = parent == null ? ws : Divide(ws, parent.lossyScale);
			}
			if (!wasActive && owner.activeInHierarchy) Engine.AwakeTree(owner);
		}

		internal void Detach()
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = null;
		}

		static float SafeDivide(float a, float b) { return b == 0f ? 0f : a / b; }

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(SafeDivide(a.x, b.x), SafeDivide(a.y, b.y), SafeDivide(a.z, b.z));
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPos + localRot * Vector3.Scale(localScl, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(localRot) * (p - localPos), localScl);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }

		/// <summary>Turns about the object's own axes, by degrees.</summary>
		public void Rotate(Vector3 eulerAngles) { localRot = localRot * Quaternion.Euler(eulerAngles); }

		public int childCount { get { return children.Count; } }

		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
		/// throws a UnityException (Transform child out of bounds).
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>A direct child by name, or a "a/b" path; inactive children are found too.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.owner.name == part)
					{
						next = c;
						break;
					}
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
