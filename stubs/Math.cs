// Stand-in for the engine's math types: vectors, rotations kept as Euler angles, colours, Mathf and Random.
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

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		/// <summary>
		/// Any index other than 0 or 1 returns z, where Unity throws IndexOutOfRangeException.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		Vector3 angles;

		public Vector3 eulerAngles
		{
			get => angles;
			set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

		/// <summary>
		/// Euler angles are added axis by axis. This matches Unity's rotation product only when
		/// both rotations turn about the same single axis.
		/// </summary>
		public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(a.angles.x + b.angles.x, a.angles.y + b.angles.y, a.angles.z + b.angles.z);

		static float Wrap(float degrees) => ((degrees % 360f) + 360f) % 360f;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f);
		public static Color green => new Color(0f, 1f, 0f);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f >= 0f ? 1f : -1f;
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Ceil(float f) => (float)Math.Ceiling(f);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static float Clamp(float f, float min, float max) => f < min ? min : f > max ? max : f;
		public static float Clamp01(float t) => t < 0f ? 0f : t > 1f ? 1f : t;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = t * t * (3f - 2f * t);
			return to * t + from * (1f - t);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) => generator = new System.Random(seed);
		public static float value => (float)generator.NextDouble();
		public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;
		/// <summary>
		/// This never returns max, because NextDouble stays below 1, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) => min + (max - min) * value;
	}
}
