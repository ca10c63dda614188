// Stand-in for UnityEngine's math types (Unity itself can't be had here), in Unity's conventions:
// left-handed, +Y up, +Z forward, degrees, Euler angles applied Z, then X, then Y.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float magnitude => (float)Math.Sqrt(x * x + y * y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
		public static Vector3 Reflect(Vector3 v, Vector3 n) => v - n * (2 * Dot(v, n));

		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float from = current.magnitude, to = target.magnitude;
			float magnitude = from + Mathf.Clamp(to - from, -maxMagnitudeDelta, maxMagnitudeDelta);
			float angle = (float)Math.Acos(Mathf.Clamp(Dot(current.normalized, target.normalized), -1, 1));
			float t = angle > 1e-5f ? Math.Min(1, maxRadiansDelta / angle) : 1;
			return Quaternion.Slerp(Quaternion.identity, Quaternion.FromToRotation(current, target), t) * current.normalized * magnitude;
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 a = axis.normalized;
			float h = angle * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(h));
		}

		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		// Rows of the rotation matrix, as Matrix4x4 and eulerAngles read them.
		internal float[,] Matrix => new float[,] {
			{ 1 - 2 * (y * y + z * z), 2 * (x * y - w * z), 2 * (x * z + w * y) },
			{ 2 * (x * y + w * z), 1 - 2 * (x * x + z * z), 2 * (y * z - w * x) },
			{ 2 * (x * z - w * y), 2 * (y * z + w * x), 1 - 2 * (x * x + y * y) } };

		public Vector3 eulerAngles
		{
			get
			{
				float[,] m = Matrix;
				double ex = Math.Asin(Mathf.Clamp(-m[1, 2], -1, 1)), ey, ez = 0;
				if (Math.Abs(m[1, 2]) < 0.9999f)
				{
					ey = Math.Atan2(m[0, 2], m[2, 2]);
					ez = Math.Atan2(m[1, 0], m[1, 1]);
				}
				else
					ey = Math.Atan2(-m[2, 0], m[0, 0]);
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(double radians)
		{
			// Rounds to four decimals before wrapping into 0 to 360; Unity's eulerAngles does no
			// such rounding.
			float d = (float)(Math.Round(radians * Mathf.Rad2Deg, 4) % 360);
			return d < 0 ? d + 360 : Math.Abs(d);
		}

		Quaternion Normalized()
		{
			float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return new Quaternion(x / n, y / n, z / n, w / n);
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 fz = forward.normalized, fx = Vector3.Cross(Vector3.up, fz).normalized;
			// A zero forward gives identity silently here; Unity also returns identity but logs
			// that the viewing vector is zero.
			if (fz.sqrMagnitude == 0)
				return identity;
			if (fx.sqrMagnitude == 0)
				return FromToRotation(Vector3.forward, fz);
			Vector3 fy = Vector3.Cross(fz, fx);
			float trace = fx.x + fy.y + fz.z, s;
			if (trace > 0)
			{
				s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((fy.z - fz.y) / s, (fz.x - fx.z) / s, (fx.y - fy.x) / s, s / 4);
			}
			if (fx.x > fy.y && fx.x > fz.z)
			{
				s = (float)Math.Sqrt(1 + fx.x - fy.y - fz.z) * 2;
				return new Quaternion(s / 4, (fy.x + fx.y) / s, (fz.x + fx.z) / s, (fy.z - fz.y) / s);
			}
			if (fy.y > fz.z)
			{
				s = (float)Math.Sqrt(1 + fy.y - fx.x - fz.z) * 2;
				return new Quaternion((fy.x + fx.y) / s, s / 4, (fz.y + fy.z) / s, (fz.x - fx.z) / s);
			}
			s = (float)Math.Sqrt(1 + fz.z - fx.x - fy.y) * 2;
			return new Quaternion((fz.x + fx.z) / s, (fz.y + fy.z) / s, s / 4, (fx.y - fy.x) / s);
		}

		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Vector3 a = from.normalized, b = to.normalized;
			float d = Vector3.Dot(a, b);
			if (d < -0.99999f)
			{
				Vector3 axis = Vector3.Cross(Vector3.right, a);
				return AngleAxis(180, axis.sqrMagnitude > 1e-6f ? axis : Vector3.Cross(Vector3.up, a));
			}
			Vector3 c = Vector3.Cross(a, b);
			return new Quaternion(c.x, c.y, c.z, 1 + d).Normalized();
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			float d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (d < 0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				d = -d;
			}
			float ka = 1 - t, kb = t;
			if (d < 0.9995f)
			{
				double theta = Math.Acos(d), sin = Math.Sin(theta);
				ka = (float)(Math.Sin((1 - t) * theta) / sin);
				kb = (float)(Math.Sin(t * theta) / sin);
			}
			return new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb).Normalized();
		}
	}

	public struct Matrix4x4
	{
		System.Numerics.Matrix4x4 m;

		public static Matrix4x4 TRS(Vector3 position, Quaternion q, Vector3 scale)
		{
			float[,] r = q.Matrix;
			return new Matrix4x4 { m = new System.Numerics.Matrix4x4(
				r[0, 0] * scale.x, r[0, 1] * scale.y, r[0, 2] * scale.z, position.x,
				r[1, 0] * scale.x, r[1, 1] * scale.y, r[1, 2] * scale.z, position.y,
				r[2, 0] * scale.x, r[2, 1] * scale.y, r[2, 2] * scale.z, position.z,
				0, 0, 0, 1) };
		}

		public Matrix4x4 inverse
		{
			get
			{
				System.Numerics.Matrix4x4.Invert(m, out System.Numerics.Matrix4x4 i);
				return new Matrix4x4 { m = i };
			}
		}

		public Vector3 MultiplyVector(Vector3 v) => new Vector3(
			m.M11 * v.x + m.M12 * v.y + m.M13 * v.z,
			m.M21 * v.x + m.M22 * v.y + m.M23 * v.z,
			m.M31 * v.x + m.M32 * v.y + m.M33 * v.z);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);

		public static float Sign(float f) => f >= 0 ? 1 : -1;

		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public struct Color
	{
		/// <summary>
		/// A Color with no channels at all, where Unity's Color.red is (1, 0, 0, 1).
		/// </summary>
		public static Color red => new Color();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}
}
