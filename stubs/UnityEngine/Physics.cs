// Stand-in for the Unity engine: rays against the boxes of live, active colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		/// <summary>
		/// Every collider on a layer in the mask whose box holds the point where the ray, within the
		/// distance, crosses the plane of the collider's transform.
		/// </summary>
		public static RaycastHit[] RaycastAll( Ray ray, float distance, int layerMask )
		{
			var hits = new List<RaycastHit>();
			foreach ( BoxCollider box in (BoxCollider[])Object.FindObjectsOfType( typeof( BoxCollider ) ) ) {
				Transform t = box.transform;
				if ( (layerMask & (1 << box.gameObject.layer)) == 0 ) continue;
				float along = (t.position.z - ray.origin.z) / ray.direction.z;
				if ( along < 0 || along > distance ) continue;
				Vector3 local = Vector3.Unscale( Quaternion.Inverse( t.rotation ) * (ray.origin + ray.direction * along - t.position), t.lossyScale );
				if ( System.Math.Abs( local.x ) <= box.size.x * 0.5f && System.Math.Abs( local.y ) <= box.size.y * 0.5f ) {
					hits.Add( new RaycastHit { transform = t } );
				}
			}
			return hits.ToArray();
		}
	}
}
