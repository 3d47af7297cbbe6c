// Part of the Unity engine stand-in: Quaternion (Euler angles in degrees, Unity's Z-X-Y order).
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v' = v + 2w(q x v) + 2 q x (q x v)
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if (n < 1E-12f) return identity;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 a = axis.normalized;
			double half = angle * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(half));
		}

		/// <summary>Rotates z degrees around z, then x around x, then y around y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public Vector3 eulerAngles
		{
			get
			{
				// Rotation matrix entries of R = Ry * Rx * Rz.
				double r02 = 2.0 * (x * z + y * w);
				double r12 = 2.0 * (y * z - x * w);
				double r22 = 1.0 - 2.0 * (x * x + y * y);
				double r10 = 2.0 * (x * y + z * w);
				double r11 = 1.0 - 2.0 * (x * x + z * z);
				double r00 = 1.0 - 2.0 * (y * y + z * z);
				double r20 = 2.0 * (x * z - y * w);
				double sx = Math.Max(-1.0, Math.Min(1.0, -r12));
				double ax = Math.Asin(sx);
				double ay, az;
				if (Math.Abs(sx) < 0.9999999)
				{
					ay = Math.Atan2(r02, r22);
					az = Math.Atan2(r10, r11);
				}
				else
				{
					ay = Math.Atan2(-r20, r00);
					az = 0.0;
				}
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(double rad)
		{
			double d = rad * 180.0 / Math.PI;
			d %= 360.0;
			if (d < 0) d += 360.0;
			// Values a hair below 360 read as 0, as Unity's do after rounding.
			if (d > 359.9999) d = 0.0;
			return (float)d;
		}
	}
}
