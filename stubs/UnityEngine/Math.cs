// Stand-in for the Unity engine's value types and maths: vectors, rotations, colours, rectangles,
// Mathf and Random, with what the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		/// <summary>
		/// Any index other than 0 gives y, whereas Unity throws for an index outside 0 and 1.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : y; } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return a + (b - a) * t;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	// Held as the Euler angles it was made from; it turns vectors as Unity does (Z, then X, then Y).
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			const float rad = (float)(Math.PI / 180);
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z),
				System.Numerics.Quaternion.CreateFromYawPitchRoll(q.eulerAngles.y * rad, q.eulerAngles.x * rad, q.eulerAngles.z * rad));
			return new Vector3(r.X, r.Y, r.Z);
		}

		/// <summary>
		/// Interpolates each Euler angle on its own, so halfway from 350 to 10 degrees gives 180.
		/// Unity's Lerp takes the short 20-degree way.
		/// </summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return Euler(Vector3.Lerp(a.eulerAngles, b.eulerAngles, t)); }

		/// <summary>
		/// The upwards vector is ignored and the roll is always zero, unlike Unity.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			const float deg = (float)(180 / Math.PI);
			float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler((float)Math.Atan2(-forward.y, flat) * deg, (float)Math.Atan2(forward.x, forward.z) * deg, 0);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return f < 0 ? -f : f; }

		internal static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
