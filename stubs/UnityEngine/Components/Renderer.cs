// Part of the Unity engine stand-in: Renderer and MeshRenderer (hold a material; nothing is drawn).
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material sharedMat;
		[NonSerialized] bool instanced;

		/// <summary>The first read gives this renderer its own copy of the material.</summary>
		public Material material
		{
			get
			{
				if (!instanced)
				{
					Material copy = sharedMat == null ? new Material() : new Material(sharedMat);
					copy.name += " (Instance)";
					sharedMat = copy;
					instanced = true;
				}
				return sharedMat;
			}
			set
			{
				sharedMat = value;
				instanced = true;
			}
		}
	}

	public class MeshRenderer : Renderer { }
}
