// Part of the Unity engine stand-in: ForceMode, how Rigidbody.AddForce reads its vector.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1
	}
}
