// A plain stand-in for the Unity engine, which is not rebuilt here: the vectors, colours,
// rotations and matrices that the game's scripts use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// Here new or default gives a matrix with no array, so reading an entry throws, whereas
		/// Unity's default matrix is all zeros.
		/// </summary>
		float[] m;

		public static Matrix4x4 identity => Scale(new Vector3(1f, 1f, 1f));
		public float this[int row, int column] => m[row * 4 + column];

		public static Matrix4x4 Scale(Vector3 v)
		{
			var s = new Matrix4x4 { m = new float[16] };
			s.m[0] = v.x;
			s.m[5] = v.y;
			s.m[10] = v.z;
			s.m[15] = 1f;
			return s;
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			var p = new Matrix4x4 { m = new float[16] };
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						p.m[i * 4 + j] += a.m[i * 4 + k] * b.m[k * 4 + j];
			return p;
		}
	}
}
