// Part of the Unity engine stand-in: Canvas (a plain holder for uGUI objects).
namespace UnityEngine
{
	public sealed class Canvas : Behaviour { }
}
