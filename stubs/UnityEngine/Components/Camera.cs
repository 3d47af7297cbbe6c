// Part of the Unity engine stand-in: Camera (perspective projection between screen pixels and world space).
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>Vertical field of view in degrees.</summary>
		public float fieldOfView = 60f;
		const float NearClipPlane = 0.3f;
		/// <summary>Normalised viewport rect on the screen.</summary>
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>The enabled camera on the active root object named "Main Camera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject root in Engine.RootObjects())
				{
					if (root.name != "Main Camera" || !root.activeSelf) continue;
					foreach (Camera cam in root.GetComponents<Camera>())
					{
						if (cam.enabled) return cam;
					}
				}
				return null;
			}
		}

		public float pixelWidth { get { return rect.width * Screen.width; } }
		public float pixelHeight { get { return rect.height * Screen.height; } }
		float aspect { get { return pixelHeight == 0f ? 1f : pixelWidth / pixelHeight; } }

		float TanHalfFov { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		/// <summary>Screen pixels (bottom-left origin) and z = depth along the view axis.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfH = local.z * TanHalfFov;
			float halfW = halfH * aspect;
			float nx = halfW == 0f ? 0f : local.x / halfW;
			float ny = halfH == 0f ? 0f : local.y / halfH;
			return new Vector3(
				rect.x * Screen.width + (nx + 1f) * 0.5f * pixelWidth,
				rect.y * Screen.height + (ny + 1f) * 0.5f * pixelHeight,
				local.z);
		}

		/// <summary>z is the distance in front of the camera along its view axis.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float nx = (position.x - rect.x * Screen.width) / pixelWidth * 2f - 1f;
			float ny = (position.y - rect.y * Screen.height) / pixelHeight * 2f - 1f;
			float halfH = position.z * TanHalfFov;
			Vector3 local = new Vector3(nx * halfH * aspect, ny * halfH, position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>From the near plane through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, NearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, NearClipPlane + 1f));
			return new Ray(near, (far - near).normalized);
		}
	}
}
