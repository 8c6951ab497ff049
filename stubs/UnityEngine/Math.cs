// Stand-in for the Unity engine: vectors, rotations, colours and random numbers; see README.md.
using System;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);

		/// <summary>
		/// Indexes other than 0 and 1 give z here; Unity throws for indexes outside 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// A zero vector gives NaN here; Unity gives the zero vector for very short ones.
		/// </summary>
		public Vector3 normalized => this / magnitude;

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public record struct Quaternion(float x, float y, float z, float w) {
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// turns forward (z) to the direction, keeping up (y) up
		public static Quaternion LookRotation(Vector3 forward) {
			double yaw = Math.Atan2(forward.x, forward.z) / 2, pitch = -Math.Asin(forward.y / forward.magnitude) / 2;
			return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
				(float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color red => new Color(1, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
		public static Color black => new Color(0, 0, 0, 1);

		/// <summary>
		/// Named colours print by name here; Unity prints RGBA values.
		/// </summary>
		public override string ToString() =>
			this == red ? "red" : this == green ? "green" : this == yellow ? "yellow" : this == black ? "black" : $"RGBA({r}, {g}, {b}, {a})";
	}

	public static class Mathf {
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);

		// from min to max, max left out
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
