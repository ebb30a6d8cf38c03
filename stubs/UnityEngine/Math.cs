// Stand-in for the Unity engine (UnityEngine): the vector, rotation, colour and rectangle types
// with only the members that the game's scripts call. Not Unity's code.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		/// <summary>
		/// Lengths up to 1e-6 give zero here, while Unity's cut-off is its kEpsilon of 1e-5, so a
		/// vector whose length lies between the two is normalized here but gives zero in Unity.
		/// </summary>
		public Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this / m : zero; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator * (float f, Vector3 a) { return a * f; }
		public static Vector3 operator / (Vector3 a, float f) { return new Vector3 (a.x / f, a.y / f, a.z / f); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDelta || m == 0 ? target : current + d / m * maxDelta;
		}
		/// <summary>
		/// Each part is printed as full float text here, while Unity's ToString rounds each part to
		/// a fixed few decimals.
		/// </summary>
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Axis (Vector3 axis, float degrees)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin (h);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (h));
		}

		/// <summary>Unity's order: z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (Vector3.up, y) * Axis (new Vector3 (1, 0, 0), x) * Axis (Vector3.forward, z);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross (up, f).normalized;
			if (r.magnitude == 0)
				r = new Vector3 (1, 0, 0);
			Vector3 u = Vector3.Cross (f, r);
			float t = r.x + u.y + f.z, s;
			if (t > 0) {
				s = (float)Math.Sqrt (t + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (r.y + u.x) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((r.y + u.x) / s, s / 4, (u.z + f.y) / s, (f.x - r.z) / s);
			}
			s = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / s, (u.z + f.y) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static int RoundToInt (float f) { return (int)Math.Round (f, MidpointRounding.ToEven); }
		public static float Clamp01 (float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}
}
