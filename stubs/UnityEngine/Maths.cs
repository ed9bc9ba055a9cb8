// Stand-in for the game engine's maths types: vectors, rotations, colours, rectangles and random numbers.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		// Nearly equal, as in the engine.
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && this == v;
		/// <summary>
		/// Every vector hashes to 0 here, unlike Unity, which hashes the three components.
		/// </summary>
		public override int GetHashCode () => 0;
		float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0) return target;
			float k = maxDistanceDelta / m;
			return new Vector3 (current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2
	{
		public float x, y;
		public static implicit operator Vector2 (Vector3 v) => new Vector2 { x = v.x, y = v.y };
		public override string ToString () => $"({x:F2}, {y:F2})";
	}

	// Euler angles turn in the engine's order: z, then x, then y.
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion Euler (Vector3 e)
		{
			var q = System.Numerics.Quaternion.CreateFromYawPitchRoll (e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180);
			return new Quaternion (q.X, q.Y, q.Z, q.W);
		}
		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3 (Degrees (MathF.Asin (Math.Clamp (-m12, -1, 1))), Degrees (MathF.Atan2 (m02, m22)), Degrees (MathF.Atan2 (m10, m11)));
			}
		}
		static float Degrees (float r) => (r * 180 / MathF.PI + 360) % 360;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new Color (0, 0, 0, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Sin (float f) => MathF.Sin (f);
		public static float Cos (float f) => MathF.Cos (f);
		public static float Abs (float f) => MathF.Abs (f);
		public static int RoundToInt (float f) => (int)MathF.Round (f);
	}

	public static class Random
	{
		/// <summary>
		/// A seed gives a different sequence here than in Unity, whose generator is not
		/// System.Random.
		/// </summary>
		static System.Random random = new System.Random ();
		public static void InitState (int seed) => random = new System.Random (seed);
		// The maximum is left out; an empty range gives the minimum.
		public static int Range (int min, int max) => max <= min ? min : random.Next (min, max);
	}
}
