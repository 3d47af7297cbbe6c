// Part of the Unity engine stand-in: Material (main texture, texture offset and scale per property name).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		const string MainTex = "_MainTex";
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

		/// <summary>The "_MainTex" offset, as set by SetTextureOffset.</summary>
		public Vector2 mainTextureOffset
		{
			get { Vector2 v; return offsets.TryGetValue(MainTex, out v) ? v : new Vector2(0f, 0f); }
			set { offsets[MainTex] = value; }
		}

		/// <summary>The "_MainTex" scale, as set by SetTextureScale.</summary>
		public Vector2 mainTextureScale
		{
			get { Vector2 v; return scales.TryGetValue(MainTex, out v) ? v : new Vector2(1f, 1f); }
			set { scales[MainTex] = value; }
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
	}
}
