// Stand-in for the Unity engine (UnityEngine): vectors, rotations and Mathf, with only the members
// that the scripts and the engine stand-in call. Not Unity's code.
using System;

namespace UnityEngine
{
	/// <summary>
	/// No == operator here, only exact field-by-field Equals, unlike Unity, whose Vector3 == counts
	/// vectors within about 1e-5 of each other as equal.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public float magnitude => (float)Math.Sqrt (Dot (this, this));
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 ();
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var way = target - current;
			float length = way.magnitude;
			return length <= maxDistanceDelta || length == 0 ? target : current + way * (maxDistanceDelta / length);
		}
	}

	/// <summary>
	/// No == operator here, only the default field-by-field Equals, unlike Unity, whose Quaternion
	/// == treats two rotations as equal when their dot product is within a small epsilon of 1.
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var axis = new Vector3 (q.x, q.y, q.z);
			var t = Vector3.Cross (axis, v) * 2;
			return v + t * q.w + Vector3.Cross (axis, t);
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			var n = axis.normalized * (float)Math.Sin (half);
			return new Quaternion (n.x, n.y, n.z, (float)Math.Cos (half));
		}

		/// <summary>
		/// Turns forward onto the direction with no roll: a turn about up, then a tilt; a zero
		/// direction gives no rotation.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			var f = forward.normalized;
			return AngleAxis ((float)(Math.Atan2 (f.x, f.z) * 180 / Math.PI), Vector3.up)
				* AngleAxis ((float)(-Math.Asin (f.y) * 180 / Math.PI), new Vector3 (1, 0, 0));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				dot = -dot;
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			}
			double angle = Math.Acos (Math.Min (dot, 1)), sin = Math.Sin (angle);
			float wa = sin < 1e-4 ? 1 - t : (float)(Math.Sin ((1 - t) * angle) / sin);
			float wb = sin < 1e-4 ? t : (float)(Math.Sin (t * angle) / sin);
			return new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}
	}

	public static class Mathf
	{
		public static int Max (int a, int b) => Math.Max (a, b);
	}
}
