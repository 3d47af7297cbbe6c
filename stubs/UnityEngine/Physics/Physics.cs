// Part of the Unity engine stand-in: Physics, gravity and raycasts against the plain axis-aligned colliders.
namespace UnityEngine
{
	public static class Physics
	{
		internal static readonly Vector3 DefaultGravity = new Vector3(0f, -9.81f, 0f);

		static Vector3 s_Gravity = DefaultGravity;

		public static Vector3 gravity
		{
			get { return s_Gravity; }
			set { s_Gravity = value; }
		}

		/// <summary>
		/// Nearest enabled collider (triggers included) on an active object that the ray enters at or
		/// after its origin; a collider holding the origin is not hit. Equal distances: scene order wins.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return PhysicsWorld.Raycast(ray, float.PositiveInfinity, out hitInfo);
		}
	}
}
