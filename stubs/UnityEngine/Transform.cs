// Stand-in for Unity: Transform and the math types the game's scripts use, with real math
// (System.Numerics does the quaternion work). Positions are world positions; a parent only makes
// the chain that activeInHierarchy and SendMessageUpwards follow.
using System.Collections;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	/// <summary>Enumerates its children, as in Unity.</summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parent_transform;

		public Transform parent
		{
			get { return parent_transform; }
			set {
				parent_transform?.children.Remove (this);
				parent_transform = value;
				value?.children.Add (this);
			}
		}

		public IEnumerator GetEnumerator () { return new List<Transform> (children).GetEnumerator (); }

		public Vector3 localEulerAngles
		{
			// This reads and writes the world rotation, since a rotation here is never combined
			// with the parent's; Unity's localEulerAngles is relative to the parent, so the two
			// agree only for a root transform.
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler (eulers); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt (Vector3 worldPosition)
		{
			if ((worldPosition - position).magnitude > 0) rotation = Quaternion.LookRotation (worldPosition - position);
		}
		public void LookAt (Transform target) { LookAt (target.position); }

		public Vector3 InverseTransformDirection (Vector3 direction) { return Quaternion.Inverse (rotation) * direction; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }

		public float magnitude { get { return Mathf.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 to = target - current;
			float distance = to.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + to / distance * maxDistanceDelta;
		}

		internal N.Vector3 n { get { return new N.Vector3 (x, y, z); } }
		internal static Vector3 of (N.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		N.Quaternion n { get { return new N.Quaternion (x, y, z, w); } }
		static Quaternion of (N.Quaternion q) { return new Quaternion (q.X, q.Y, q.Z, q.W); }

		/// <summary>Unity's order: z first, then x, then y.</summary>
		public static Quaternion Euler (Vector3 e)
		{
			return of (N.Quaternion.CreateFromYawPitchRoll (e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad));
		}
		public static Quaternion Euler (float x, float y, float z) { return Euler (new Vector3 (x, y, z)); }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			return of (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis.n), angle * Mathf.Deg2Rad));
		}

		public static Quaternion LookRotation (Vector3 forward)
		{
			N.Vector3 z = N.Vector3.Normalize (forward.n);
			N.Vector3 x = N.Vector3.Cross (N.Vector3.UnitY, z);
			x = x.Length () < 1e-5f ? N.Vector3.UnitX : N.Vector3.Normalize (x);
			N.Vector3 y = N.Vector3.Cross (z, x);
			return of (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (
				x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Inverse (Quaternion q) { return of (N.Quaternion.Inverse (q.n)); }

		public static Quaternion operator * (Quaternion a, Quaternion b) { return of (a.n * b.n); }
		public static Vector3 operator * (Quaternion q, Vector3 v) { return Vector3.of (N.Vector3.Transform (v.n, q.n)); }

		public Vector3 eulerAngles
		{
			get {
				float sin_x = Mathf.Clamp (2 * (w * x - y * z), -1, 1);
				return new Vector3 (
					wrap (System.MathF.Asin (sin_x)),
					wrap (System.MathF.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
					wrap (System.MathF.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
			}
		}

		static float wrap (float radians) { float d = radians * Mathf.Rad2Deg; return d < 0 ? d + 360 : d; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = System.MathF.PI / 180, Rad2Deg = 180 / System.MathF.PI;
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01 (float value) { return Clamp (value, 0, 1); }
		public static float Floor (float f) { return System.MathF.Floor (f); }
		public static int FloorToInt (float f) { return (int)System.MathF.Floor (f); }
		public static float Pow (float f, float p) { return System.MathF.Pow (f, p); }
		public static float Abs (float f) { return System.MathF.Abs (f); }
		public static float Sqrt (float f) { return System.MathF.Sqrt (f); }
		public static float Tan (float f) { return System.MathF.Tan (f); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		/// <summary>max is exclusive, as in Unity's int overload.</summary>
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
	}
}
