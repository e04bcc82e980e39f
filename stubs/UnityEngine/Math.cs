// Stand-in for Unity's value types: Vector3, Vector2, Quaternion (kept as Euler angles), Color, Color32, Mathf.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) : this (x, y, 0f) { }

		public static Vector3 zero => new Vector3 (0f, 0f, 0f);
		public static Vector3 one => new Vector3 (1f, 1f, 1f);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		/// <summary>
		/// Equals uses the same 1e-5 distance tolerance as ==, whereas Unity's Vector3.Equals
		/// compares the components exactly.
		/// </summary>
		public override bool Equals (object other) => other is Vector3 v && this == v;
		public override int GetHashCode () => HashCode.Combine (x, y, z);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);

		/// <summary>Unity's form: "(x.x, y.y, z.z)", one decimal.</summary>
		public override string ToString () =>
			"(" + x.ToString ("F1", CultureInfo.InvariantCulture) + ", " + y.ToString ("F1", CultureInfo.InvariantCulture) + ", " + z.ToString ("F1", CultureInfo.InvariantCulture) + ")";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0f);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion ();
		/// <summary>
		/// Only Euler angles are kept, each wrapped into 0..360, so Euler(-90, 0, 370) stores (270,
		/// 0, 10); Unity's Quaternion holds x, y, z, w and can compose rotations.
		/// </summary>
		public static Quaternion Euler (Vector3 euler) => new Quaternion { eulerAngles = new Vector3 (Wrap (euler.x), Wrap (euler.y), Wrap (euler.z)) };
		public static Quaternion Euler (float x, float y, float z) => Euler (new Vector3 (x, y, z));
		static float Wrap (float a) => ((a % 360f) + 360f) % 360f;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1f, 1f, 1f);
		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color32 (Color c) =>
			new Color32 ((byte)Math.Round (Mathf.Clamp01 (c.r) * 255), (byte)Math.Round (Mathf.Clamp01 (c.g) * 255), (byte)Math.Round (Mathf.Clamp01 (c.b) * 255), (byte)Math.Round (Mathf.Clamp01 (c.a) * 255));
	}

	public static class Mathf
	{
		public static float Clamp01 (float v) => v < 0f ? 0f : v > 1f ? 1f : v;
	}
}
