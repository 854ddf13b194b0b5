// Stand-in for the Unity engine's value types and maths (not Unity itself), with the members that
// the scripts use, as Unity defines them.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 back => new Vector3 (0, 0, -1);

		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);

		/// <summary>Approximate equality, as in Unity: closer than 1e-5.</summary>
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude * (a - b).magnitude < 1e-10f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object other) => other is Vector3 v && this == v;
		/// <summary>
		/// Unity shifts the y and z hashes before combining them. Here they are combined plainly,
		/// so (1, 2, 0) and (2, 1, 0) hash alike.
		/// </summary>
		public override int GetHashCode () => x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01 (t);
			return a + (b - a) * t;
		}

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		/// <summary>The angle in degrees between two directions, 0 when one of them is zero.</summary>
		public static float Angle (Vector3 a, Vector3 b) {
			float lengths = a.magnitude * b.magnitude;
			if (lengths < 1e-15f) return 0;
			float cos = (a.x * b.x + a.y * b.y + a.z * b.z) / lengths;
			return (float)(Math.Acos (Math.Clamp (cos, -1f, 1f)) * 180 / Math.PI);
		}

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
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

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * Mathf.Deg2Rad / 2;
			Vector3 a = axis / axis.magnitude * (float)Math.Sin (half);
			return new Quaternion (a.x, a.y, a.z, (float)Math.Cos (half));
		}

		/// <summary>Turns about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 euler) => Euler (euler.x, euler.y, euler.z);

		/// <summary>The angles that Euler takes back to this rotation, each from 0 to 360.</summary>
		public Vector3 eulerAngles {
			get {
				double m12 = 2 * (y * z - x * w);
				double ax, ay, az;
				if (Math.Abs (m12) < 0.9999999) {
					ax = Math.Asin (-m12);
					ay = Math.Atan2 (2 * (x * z + y * w), 1 - 2 * (x * x + y * y));
					az = Math.Atan2 (2 * (x * y + z * w), 1 - 2 * (x * x + z * z));
				} else {
					ax = Math.PI / 2 * -Math.Sign (m12);
					ay = Math.Atan2 (-2 * (x * z - y * w), 1 - 2 * (y * y + z * z));
					az = 0;
				}
				return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
			}
		}

		static float Degrees (double radians) {
			float degrees = (float)(radians * 180 / Math.PI);
			return degrees < 0 ? degrees + 360 : degrees;
		}

		/// <summary>Spherical interpolation along the shorter arc; t is clamped to 0..1.</summary>
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			if (t >= 1) return b;
			double wa = 1 - t, wb = t;
			if (dot < 0.9999) {
				double angle = Math.Acos (dot);
				wa = Math.Sin ((1 - t) * angle) / Math.Sin (angle);
				wb = Math.Sin (t * angle) / Math.Sin (angle);
			}
			Quaternion r = new Quaternion ((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
			float length = (float)Math.Sqrt (r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			return new Quaternion (r.x / length, r.y / length, r.z / length, r.w / length);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1);
		public static Color black => new Color (0, 0, 0);
		public static Color grey => new Color (0.5f, 0.5f, 0.5f);

		public static implicit operator Color32 (Color c) => new Color32 (Byte (c.r), Byte (c.g), Byte (c.b), Byte (c.a));
		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);

		static byte Byte (float value) => (byte)Math.Round (Mathf.Clamp01 (value) * 255);
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Sqrt (float f) => (float)Math.Sqrt (f);
		public static float Sign (float f) => f >= 0 ? 1 : -1;
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Clamp01 (float value) => Clamp (value, 0, 1);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);

		public static bool Approximately (float a, float b) {
			return Math.Abs (b - a) < Math.Max (1e-6f * Math.Max (Math.Abs (a), Math.Abs (b)), float.Epsilon * 8);
		}
	}

	public static class Random {
		/// <summary>
		/// NextDouble stays below 1, so the float Range here never returns max itself, unlike
		/// Unity, whose float Range can.
		/// </summary>
		static readonly System.Random generator = new System.Random ();

		/// <summary>From min to max, max left out.</summary>
		public static int Range (int min, int max) => max <= min ? min : generator.Next (min, max);

		/// <summary>From min to max, both in.</summary>
		public static float Range (float min, float max) => min + (max - min) * (float)generator.NextDouble ();
	}
}
