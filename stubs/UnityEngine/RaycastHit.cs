// Stand-in for the Unity engine: what a ray hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Transform transform;
	}
}
