// Stand-in for the Unity engine: an axis-aligned box.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 extents;

		internal Bounds( Vector3 size ) { extents = size * 0.5f; }
	}
}
