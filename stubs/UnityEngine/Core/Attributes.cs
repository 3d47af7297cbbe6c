// Part of the Unity engine stand-in: SerializeField and RequireComponent attributes.
using System;

namespace UnityEngine
{
	/// <summary>Instantiate copies a private field marked with this, as it copies public fields.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	/// <summary>Declared only: the stand-in does not add the required components.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
