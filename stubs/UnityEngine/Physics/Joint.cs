// Part of the Unity engine stand-in: Joint, holding its body to connectedBody (or to the world when null).
namespace UnityEngine
{
	public class Joint : Component
	{
		Rigidbody m_ConnectedBody;

		public Rigidbody connectedBody
		{
			get { return m_ConnectedBody; }
			set { m_ConnectedBody = value; }
		}
	}
}
