// Stand-in for the Unity engine's math types (Unity can't run here): only what src/ and the stand-ins call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }
		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		public static float Dot (Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
		public static Vector2 ClampMagnitude (Vector2 v, float max) { return v.magnitude > max ? v / v.magnitude * max : v; }

		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) : this (x, y, 0) { }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }

		public static Vector3 ClampMagnitude (Vector3 v, float max) { return v.magnitude > max ? v / v.magnitude * max : v; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Axis (Vector3 axis, float degrees) {
			float half = degrees * (float)Math.PI / 360f;
			Vector3 v = axis * (float)Math.Sin (half);
			return new Quaternion (v.x, v.y, v.z, (float)Math.Cos (half));
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (Vector3 e) {
			return Axis (Vector3.up, e.y) * Axis (Vector3.right, e.x) * Axis (Vector3.forward, e.z);
		}

		public static Quaternion LookRotation (Vector3 forward) {
			float pitch = (float)Math.Asin (-forward.y / forward.magnitude);
			float yaw = (float)Math.Atan2 (forward.x, forward.z);
			return Euler (new Vector3 (pitch, yaw, 0) * (180f / (float)Math.PI));
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion (a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public Vector3 eulerAngles {
			get {
				float ex = (float)Math.Asin (Math.Clamp (-2 * (y * z - w * x), -1, 1));
				float ey = (float)Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = (float)Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		/// <summary>
		/// Rounds to four decimals before wrapping into 0 to 360, so printed angles come out
		/// steady. Unity returns the unrounded angle.
		/// </summary>
		static float Degrees (float radians) {
			return (float)((Math.Round (radians * 180 / Math.PI, 4) % 360 + 360) % 360);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public static bool operator == (Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator != (Rect a, Rect b) { return !(a == b); }
		public override bool Equals (object o) { return o is Rect && (Rect)o == this; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode (); }
		public override string ToString () { return string.Format ("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}
}
