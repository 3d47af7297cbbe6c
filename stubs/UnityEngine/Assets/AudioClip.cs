// Part of the Unity engine stand-in: AudioClip (a named placeholder; there is no sound data).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip(string name) { this.name = name; }

		/// <summary>Placeholder clips all last one second.</summary>
		internal float length { get { return 1f; } }
	}
}
