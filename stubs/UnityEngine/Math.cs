// Stand-in for the Unity engine (namespace UnityEngine): vectors, rotations and random numbers,
// with only the members that the game's scripts, MouseAction and the example call.
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}

		/// <summary>
		/// Any index other than 0 or 1 gives z in this stub; Unity throws for an index outside 0 to
		/// 2.
		/// </summary>
		public float this[int index] {
			get { return index == 0 ? x : index == 1 ? y : z; }
		}

		public float sqrMagnitude {
			get { return x * x + y * y + z * z; }
		}

		/// <summary>
		/// Here any nonzero length is normalized and a zero vector stays zero; Unity sets vectors
		/// shorter than 1e-5 to zero.
		/// </summary>
		public void Normalize () {
			float length = (float)Math.Sqrt(sqrMagnitude);
			if (length > 0) {
				x /= length;
				y /= length;
				z /= length;
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion(0, 0, 0, 1); }
		}

		// Degrees, turned about z, then x, then y, as Unity does.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		// The angles that Euler turns back into this rotation, each from 0 to 360.
		public Vector3 eulerAngles {
			get {
				Vector3 forward = this * new Vector3(0, 0, 1);
				Vector3 right = this * new Vector3(1, 0, 0);
				Vector3 up = this * new Vector3(0, 1, 0);
				return new Vector3(
					Degrees(Math.Asin(Math.Max(-1, Math.Min(1, -forward.y)))),
					Degrees(Math.Atan2(forward.x, forward.z)),
					Degrees(Math.Atan2(right.y, up.y)));
			}
		}

		static float Degrees (double radians) {
			float degrees = (float)(radians * 180 / Math.PI);
			return (degrees + 360) % 360;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(axis, v) * 2;
			return v + t * q.w + Cross(axis, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Random {

		static readonly System.Random source = new System.Random();

		// The top value is left out.
		public static int Range (int min, int max) {
			return source.Next(min, max);
		}

		/// <summary>
		/// NextDouble stays below 1, so max is not returned here, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)source.NextDouble() * (max - min);
		}
	}
}
