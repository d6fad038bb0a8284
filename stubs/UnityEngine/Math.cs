// Stand-in for Unity's UnityEngine (not Unity): Vector3, Quaternion and Rect, handed on to System.Numerics.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.n * d); }

		public static float Distance(Vector3 a, Vector3 b) { return N.Vector3.Distance(a.n, b.n); }

		/// <summary>
		/// Prints at most two decimals and drops trailing zeros, as in (0, 5, -10); Unity prints a
		/// fixed number of decimals for every part.
		/// </summary>
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	// Unity is left-handed: LookRotation(d) * Vector3.forward is d normalised.
	public struct Quaternion
	{
		public float x, y, z, w;

		internal Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

		internal N.Quaternion n { get { return new N.Quaternion(x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.n * b.n); }

		public static Vector3 operator *(Quaternion q, Vector3 v) { return new Vector3(N.Vector3.Transform(v.n, q.n)); }

		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(N.Quaternion.Inverse(q.n)); }

		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.n.LengthSquared() < 1e-10f) return identity;
			N.Vector3 f = N.Vector3.Normalize(forward.n), r = N.Vector3.Cross(N.Vector3.UnitY, f);
			r = r.LengthSquared() < 1e-10f ? N.Vector3.UnitX : N.Vector3.Normalize(r);
			N.Vector3 u = N.Vector3.Cross(f, r);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(N.Quaternion.Slerp(a.n, b.n, System.Math.Clamp(t, 0, 1)));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }

		public override string ToString() { return string.Format("{0:0.#},{1:0.#} {2:0.#}x{3:0.#}", x, y, width, height); }
	}
}
