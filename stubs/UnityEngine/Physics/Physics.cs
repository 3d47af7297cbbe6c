// Part of the Unity engine stand-in: Physics, raycasts against the plain axis-aligned colliders.
namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity
		{
			get { return PhysicsWorld.Gravity; }
		}

		/// <summary>
		/// Nearest enabled collider (triggers included) on an active object that the ray enters at or
		/// after its origin; a collider holding the origin is not hit. Equal distances: scene order wins.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return PhysicsWorld.Raycast(ray, out hitInfo);
		}
	}
}
