// Stand-in for the Unity engine, which is not rebuilt: the vectors and maths that src/ calls.
namespace UnityEngine
{
	// Only x and y, so that a script can fill them in one by one.
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b)
		{
			return System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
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
	}

	// A turn about z; new Quaternion() is no rotation.
	public struct Quaternion
	{
		internal float degrees;
	}

	public static class Mathf
	{
		public const float PI = System.MathF.PI, Rad2Deg = 180 / PI;

		public static float Atan2(float y, float x) { return System.MathF.Atan2(y, x); }

		public static float Abs(float f) { return System.MathF.Abs(f); }

		public static float Clamp(float value, float min, float max) { return System.Math.Clamp(value, min, max); }
	}

	public static class Random
	{
		static System.Random numbers = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)numbers.NextDouble() * (max - min);
		}
	}
}
