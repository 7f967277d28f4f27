// Stand-in for UnityEngine's math types: vectors, rotations, colours, Mathf and Random (the real engine can't be had here).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => default;

		public Vector2 normalized => ((Vector3)this).normalized;

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0f)
		{
		}

		public static Vector3 zero => default;

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized
		{
			get
			{
				var length = (float)Math.Sqrt(x * x + y * y + z * z);
				return length > 1e-5f ? this * (1f / length) : default;
			}
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	// Keeps the euler angles only: the 2D game never rotates a vector.
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; private set; }

		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f, 1f);
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);

		public static implicit operator Color32(Color c) => new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
	}

	public struct Bounds
	{
		public Vector3 center { get; set; }

		public Bounds(Vector3 center)
		{
			this.center = center;
		}
	}

	public static class Mathf
	{
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

		public static float Cos(float f) => (float)Math.Cos(f);

		public static float Sin(float f) => (float)Math.Sin(f);

		public static float Floor(float f) => (float)Math.Floor(f);

		public static int CeilToInt(float f) => (int)Math.Ceiling(f);

		public static float Pow(float f, float p) => (float)Math.Pow(f, p);

		public static float Max(float a, float b) => Math.Max(a, b);

		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public static class Random
	{
		/// <summary>
		/// Range draws from System.Random, so a seed passed through EngineHost.Seed gives a
		/// different sequence than Unity's own generator would with the same seed.
		/// </summary>
		internal static System.Random rng = new System.Random();

		public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;

		/// <summary>
		/// NextDouble stays below 1, so this stub never returns maxInclusive itself, unlike Unity's
		/// float Range, which includes it.
		/// </summary>
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
	}
}
