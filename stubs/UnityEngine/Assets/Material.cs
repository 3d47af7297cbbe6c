// Part of the Unity engine stand-in: Material (main texture, texture offset and scale per property name).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Offsets and scales are kept but never read; Unity also has GetTextureOffset and
	/// GetTextureScale.
	/// </summary>
	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Texture mainTexture;

		internal Material() { name = "Default-Material"; }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			foreach (KeyValuePair<string, Vector2> p in source.offsets) offsets[p.Key] = p.Value;
			foreach (KeyValuePair<string, Vector2> p in source.scales) scales[p.Key] = p.Value;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
	}
}
