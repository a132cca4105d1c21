// Stand-in for the Unity engine: a ray from an origin along a direction.
namespace UnityEngine
{
	public struct Ray
	{
		internal Vector3 origin, direction;

		internal Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction; }
	}
}
