// Stand-in for the Unity engine's value types (Vector3, Quaternion, Color, Rect), as the scripts use
// them; System.Numerics does the quaternion work.
using System;

namespace UnityEngine
{
	/// <summary>
	/// No == operator here; Unity's Vector3 has one that treats vectors less than about 1e-5 apart
	/// as equal.
	/// </summary>
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3 (0, 0, 0); }
		}

		public static Vector3 up
		{
			get { return new Vector3 (0, 1, 0); }
		}

		public static Vector3 right
		{
			get { return new Vector3 (1, 0, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3 (0, 0, 1); }
		}

		public float magnitude
		{
			get { return MathF.Sqrt (x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 1e-5f ? this * (1 / magnitude) : zero; }
		}

		internal System.Numerics.Vector3 N
		{
			get { return new System.Numerics.Vector3 (x, y, z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator - (Vector3 a)
		{
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x:0.###}, {y:0.###}, {z:0.###})");
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		/// <summary>
		/// Private and fed by System.Numerics, unlike Unity's public constructor from x, y, z and
		/// w. Scripts here get rotations only from identity, AngleAxis, Euler, Inverse and
		/// products.
		/// </summary>
		Quaternion (System.Numerics.Quaternion q)
		{
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		System.Numerics.Quaternion N
		{
			get { return new System.Numerics.Quaternion (x, y, z, w); }
		}

		public static Quaternion identity
		{
			get { return new Quaternion (System.Numerics.Quaternion.Identity); }
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			return new Quaternion (System.Numerics.Quaternion.CreateFromAxisAngle (System.Numerics.Vector3.Normalize (axis.N), angle * MathF.PI / 180));
		}

		// About z first, then x, then y, as the engine does.
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion Inverse (Quaternion rotation)
		{
			return new Quaternion (System.Numerics.Quaternion.Inverse (rotation.N));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3 (Degrees (MathF.Atan2 (-m12, MathF.Sqrt (m10 * m10 + m11 * m11))), Degrees (MathF.Atan2 (m02, m22)), Degrees (MathF.Atan2 (m10, m11)));
			}
		}

		static float Degrees (float radians)
		{
			return (radians * 180 / MathF.PI + 360) % 360;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.N * b.N);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			System.Numerics.Vector3 v = System.Numerics.Vector3.Transform (point.N, rotation.N);
			return new Vector3 (v.X, v.Y, v.Z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color (1, 1, 1); }
		}

		public static Color red
		{
			get { return new Color (1, 0, 0); }
		}

		public static Color blue
		{
			get { return new Color (0, 0, 1); }
		}

		public override string ToString ()
		{
			return FormattableString.Invariant ($"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})");
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return FormattableString.Invariant ($"(x:{x:0.###}, y:{y:0.###}, width:{width:0.###}, height:{height:0.###})");
		}
	}
}
