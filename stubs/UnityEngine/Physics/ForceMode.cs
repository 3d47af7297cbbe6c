// Part of the Unity engine stand-in: ForceMode, how Rigidbody.AddForce/AddTorque read their vector.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Acceleration = 5,
		Impulse = 1,
		VelocityChange = 2
	}
}
