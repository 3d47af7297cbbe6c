// Part of the Unity engine stand-in: AudioClip (a named placeholder; there is no sound data).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip(string name) { this.name = name; }
	}
}
