// Stand-in for the Unity engine: the vector and rotation math that the scripts and this stand-in use.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }

		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		/// <summary>
		/// Any index other than 0 or 1 gives z here, unlike Unity, which throws for an index
		/// outside 0 to 2.
		/// </summary>
		public float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public float magnitude { get { return (float)System.Math.Sqrt (x * x + y * y + z * z); } }

		/// <summary>
		/// A zero vector gives NaN components here, unlike Unity, which returns the zero vector.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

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

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Degrees; applied about z, then x, then y, as Unity does.
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double half = degrees * System.Math.PI / 360;
			float s = (float)System.Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)System.Math.Cos (half));
		}

		internal Quaternion normalized {
			get {
				float m = (float)System.Math.Sqrt (x * x + y * y + z * z + w * w);
				return new Quaternion (x / m, y / m, z / m, w / m);
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Rotates v: q v q*.
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
		}
	}
}
