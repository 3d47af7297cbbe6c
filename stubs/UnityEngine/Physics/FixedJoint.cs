// Part of the Unity engine stand-in: FixedJoint, keeping its body at a fixed offset from connectedBody or the world.
namespace UnityEngine
{
	public class FixedJoint : Joint
	{
	}
}
