// Stand-in for UnityEngine 4.x math and data types (Vector2/3/4, Quaternion, Mathf, Color, Rect,
// Bounds, Ray, Random): they compute for real, as the engine's do.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public float sqrMagnitude { get { return x * x + y * y; } }
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return a * d; }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override bool Equals(object o) { return o is Vector2 && this == (Vector2)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public float this[int i]
		{
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { return Normalize(this); } }
		public void Normalize() { this = Normalize(this); }
		public void Set(float nx, float ny, float nz) { x = nx; y = ny; z = nz; }
		public static Vector3 Normalize(Vector3 v) { float m = v.magnitude; return m > 1e-5f ? v / m : zero; }
		public static float Magnitude(Vector3 v) { return v.magnitude; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
		public static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
		public static float Angle(Vector3 a, Vector3 b)
		{
			float d = a.magnitude * b.magnitude;
			return d < 1e-10f ? 0 : (float)(Math.Acos(Mathf.Clamp(Dot(a, b) / d, -1, 1)) * Mathf.Rad2Deg);
		}
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDelta || m < 1e-10f ? target : current + d / m * maxDelta;
		}
		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadians, float maxMagnitude)
		{
			float cm = current.magnitude, tm = target.magnitude;
			if (cm < 1e-6f || tm < 1e-6f)
				return MoveTowards(current, target, maxMagnitude);
			float angle = Angle(current, target) * Mathf.Deg2Rad;
			float mag = Mathf.MoveTowards(cm, tm, maxMagnitude);
			if (angle <= maxRadians || angle < 1e-6f)
				return target.normalized * mag;
			Vector3 axis = Cross(current, target);
			if (axis.sqrMagnitude < 1e-10f)
				axis = Cross(current, Math.Abs(current.normalized.y) < 0.99f ? up : right);
			return Quaternion.AngleAxis(maxRadians * Mathf.Rad2Deg, axis) * current.normalized * mag;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			axis = axis.normalized;
			double h = angle * Mathf.Deg2Rad * 0.5;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		// Unity's order: rotate around z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * Vector3.right;
				float ex = (float)Math.Asin(Mathf.Clamp(-f.y, -1, 1)) * Mathf.Rad2Deg;
				float ey, ez;
				if (Math.Abs(f.y) < 0.9999f)
				{
					ey = (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg;
					ez = (float)Math.Atan2(r.y, u.y) * Mathf.Rad2Deg;
				}
				else
				{
					ey = (float)Math.Atan2(-r.z, r.x) * Mathf.Rad2Deg;
					ez = 0;
				}
				return new Vector3(Mathf.Repeat(ex, 360), Mathf.Repeat(ey, 360), Mathf.Repeat(ez, 360));
			}
			set { this = Euler(value); }
		}

		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f.sqrMagnitude < 1e-10f)
				return identity;
			Vector3 r = Vector3.Cross(up, f);
			if (r.sqrMagnitude < 1e-10f)
				r = Vector3.Cross(Vector3.forward, f);
			r = r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
			float trace = m00 + m11 + m22;
			Quaternion q;
			if (trace > 0)
			{
				float s = (float)Math.Sqrt(trace + 1) * 2;
				q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
			}
			else if (m00 > m11 && m00 > m22)
			{
				float s = (float)Math.Sqrt(1 + m00 - m11 - m22) * 2;
				q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			}
			else if (m11 > m22)
			{
				float s = (float)Math.Sqrt(1 + m11 - m00 - m22) * 2;
				q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
			}
			else
			{
				float s = (float)Math.Sqrt(1 + m22 - m00 - m11) * 2;
				q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
			}
			return Normalize(q);
		}

		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }
		public static float Angle(Quaternion a, Quaternion b)
		{
			float d = Math.Min(Math.Abs(Dot(a, b)), 1f);
			return (float)(Math.Acos(d) * 2 * Mathf.Rad2Deg);
		}
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		static Quaternion Normalize(Quaternion q)
		{
			float m = (float)Math.Sqrt(Dot(q, q));
			return m < 1e-10f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float d = Dot(a, b);
			if (d < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); d = -d; }
			if (d > 0.9995f)
				return Normalize(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
			double th = Math.Acos(d), s = Math.Sin(th);
			float wa = (float)(Math.Sin((1 - t) * th) / s), wb = (float)(Math.Sin(t * th) / s);
			return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegrees)
		{
			float angle = Angle(from, to);
			return angle < 1e-4f ? to : Slerp(from, to, Math.Min(1f, maxDegrees / angle));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
		public override bool Equals(object o) { return o is Quaternion && this == (Quaternion)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Acos(float f) { return (float)Math.Acos(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
		public static float DeltaAngle(float current, float target)
		{
			float d = Repeat(target - current, 360);
			return d > 180 ? d - 360 : d;
		}
		public static float MoveTowardsAngle(float current, float target, float maxDelta)
		{
			float d = DeltaAngle(current, target);
			return -maxDelta < d && d < maxDelta ? target : MoveTowards(current, current + d, maxDelta);
		}

		// Smooth 2D gradient noise in [0, 1].
		public static float PerlinNoise(float x, float y)
		{
			int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
			float xf = x - xi, yf = y - yi;
			float u = Fade(xf), v = Fade(yf);
			float a = Lerp(Grad(xi, yi, xf, yf), Grad(xi + 1, yi, xf - 1, yf), u);
			float b = Lerp(Grad(xi, yi + 1, xf, yf - 1), Grad(xi + 1, yi + 1, xf - 1, yf - 1), u);
			// Unity's Perlin noise can land slightly outside 0..1, but this result is clamped. Its
			// hashed gradients also give noise values of their own, not the ones Unity returns for
			// the same point.
			return Clamp01((a + (b - a) * v) * 0.7071f + 0.5f);
		}
		static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static float Grad(int xi, int yi, float x, float y)
		{
			int h = (xi * 374761393 + yi * 668265263) ^ 0x5bd1e995;
			h = (h ^ (h >> 13)) * 1274126177;
			h ^= h >> 16;
			switch (h & 3)
			{
				case 0: return x + y;
				case 1: return -x + y;
				case 2: return x - y;
				default: return -x - y;
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color magenta { get { return new Color(1, 0, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		public static Color operator *(Color c, float f) { return new Color(c.r * f, c.g * f, c.b * f, c.a * f); }
		public static bool operator ==(Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public override bool Equals(object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 size { get { return extents * 2; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains(Vector3 p)
		{
			Vector3 lo = min, hi = max;
			return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
		}
		public bool Intersects(Bounds o)
		{
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
		}
		public void Encapsulate(Vector3 p)
		{
			Vector3 lo = Vector3.Min(min, p), hi = Vector3.Max(max, p);
			center = (lo + hi) * 0.5f;
			extents = (hi - lo) * 0.5f;
		}
		public Vector3 ClosestPoint(Vector3 p) { return Vector3.Max(min, Vector3.Min(max, p)); }
	}

	public struct Ray
	{
		public Vector3 origin;
		Vector3 dir;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		/// <summary>
		/// Unity's Random.value can return 1, but NextDouble never does, so this value stays below
		/// 1.
		/// </summary>
		public static float value { get { return (float)generator.NextDouble(); } }
		/// <summary>
		/// Unity's float Range can return max, but here max is never reached: Range(0, 10) always
		/// stays below 10.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)generator.NextDouble(); }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}
}
