// Stand-in for the Unity engine: float maths.
namespace UnityEngine
{
	public static class Mathf
	{
		public static int FloorToInt( float f ) { return (int)System.Math.Floor( f ); }
	}
}
