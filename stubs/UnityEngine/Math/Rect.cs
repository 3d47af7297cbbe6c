// Part of the Unity engine stand-in: Rect.
namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public Rect(Rect source) : this(source.x, source.y, source.width, source.height) { }

		/// <summary>Left and bottom edges inside, right and top edges outside.</summary>
		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
}
