// Stand-in for the Unity engine: a box that rays hit, placed by its transform.
namespace UnityEngine
{
	public class BoxCollider : Component
	{
		public Vector3 size;
	}
}
