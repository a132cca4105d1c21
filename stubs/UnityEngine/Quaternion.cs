// Stand-in for the Unity engine: a rotation. Euler angles in degrees, applied z, then x, then y.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, where x, y, z, w, the four-number constructor and Inverse are public, this
	/// stub keeps them internal, and its eulerAngles has no setter.
	/// </summary>
	public struct Quaternion
	{
		internal float x, y, z, w;

		internal Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }

		public static Quaternion Euler( Vector3 e )
		{
			return Axis( 0, 1, 0, e.y ) * Axis( 1, 0, 0, e.x ) * Axis( 0, 0, 1, e.z );
		}

		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x);
				float ex = (float)Math.Asin( Math.Clamp( -m12, -1, 1 ) );
				float ey = (float)Math.Atan2( 2 * (x * z + w * y), 1 - 2 * (x * x + y * y) );
				float ez = (float)Math.Atan2( 2 * (x * y + w * z), 1 - 2 * (x * x + z * z) );
				return new Vector3( Degrees( ex ), Degrees( ey ), Degrees( ez ) );
			}
		}

		internal static Quaternion Inverse( Quaternion q ) { return new Quaternion( -q.x, -q.y, -q.z, q.w ); }

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}

		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			var u = new Vector3( q.x, q.y, q.z );
			Vector3 t = Vector3.Cross( u, v ) * 2;
			return v + t * q.w + Vector3.Cross( u, t );
		}

		static Quaternion Axis( float ax, float ay, float az, float degrees )
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin( half );
			return new Quaternion( ax * s, ay * s, az * s, (float)Math.Cos( half ) );
		}

		static float Degrees( float radians )
		{
			float d = radians * 180 / (float)Math.PI;
			return d < 0 ? d + 360 : d;
		}
	}
}
