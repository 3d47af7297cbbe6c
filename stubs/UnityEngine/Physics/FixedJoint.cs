// Part of the Unity engine stand-in: FixedJoint, keeping its body at a fixed offset from connectedBody or the world.
namespace UnityEngine
{
	public class FixedJoint : Component
	{
		Rigidbody m_ConnectedBody;

		public Rigidbody connectedBody
		{
			get { return m_ConnectedBody; }
			set { m_ConnectedBody = value; }
		}
	}
}
