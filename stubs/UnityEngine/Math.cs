// Stand-in for the Unity engine (UnityEngine): vectors, rotations, colours, bounds, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Bounds
	{
		Vector3 center, extents;
		internal Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			extents = new Vector3(Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2);
		}
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float sqrMagnitude => x * x + y * y;
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public Vector3 normalized
		{
			get
			{
				var m = (float)Math.Sqrt(x * x + y * y + z * z);
				return m > 1e-5f ? this * (1 / m) : zero;
			}
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	// Held as euler angles in [0, 360).
	public struct Quaternion
	{
		Vector3 euler;
		public Vector3 eulerAngles => euler;
		public static Quaternion Euler(Vector3 euler) => new Quaternion { euler = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)) };
		static float Wrap(float a)
		{
			a %= 360;
			if (a < 0) a += 360;
			return a >= 360 ? 0 : a;
		}
		static bool Near(float a, float b)
		{
			var d = Math.Abs(a - b);
			return d < 1e-3f || d > 360 - 1e-3f;
		}
		/// <summary>
		/// Equality here compares the stored euler angles one by one, within 1e-3 degrees and
		/// across the 0/360 seam, so one rotation written with two different angle sets (such as
		/// 180,0,0 and 0,180,180) is unequal; Unity compares the rotations themselves and calls
		/// these equal.
		/// </summary>
		public static bool operator ==(Quaternion lhs, Quaternion rhs) => Near(lhs.euler.x, rhs.euler.x) && Near(lhs.euler.y, rhs.euler.y) && Near(lhs.euler.z, rhs.euler.z);
		public static bool operator !=(Quaternion lhs, Quaternion rhs) => !(lhs == rhs);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color clear => new Color(0, 0, 0, 0);
		public static Color white => new Color(1, 1, 1, 1);
		public static bool operator ==(Color lhs, Color rhs)
		{
			float dr = lhs.r - rhs.r, dg = lhs.g - rhs.g, db = lhs.b - rhs.b, da = lhs.a - rhs.a;
			return dr * dr + dg * dg + db * db + da * da < 1e-10f;
		}
		public static bool operator !=(Color lhs, Color rhs) => !(lhs == rhs);
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Abs(float f) => Math.Abs(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		/// <summary>
		/// NextDouble stays below 1, so this float range never returns max; Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
	}
}
