// Stand-in for the Unity engine: position, rotation and scale, local to the parent; a child
// follows its parent's position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3( 1, 1, 1 );

		public Vector3 lossyScale {
			// This stub multiplies scales axis by axis and ignores rotation, unlike Unity, whose
			// lossyScale allows for a rotated child under an unevenly scaled parent.
			get { return _parent == null ? localScale : Vector3.Scale( _parent.lossyScale, localScale ); }
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale( _parent.lossyScale, localPosition ); }
			set { localPosition = _parent == null ? value : Vector3.Unscale( Quaternion.Inverse( _parent.rotation ) * (value - _parent.position), _parent.lossyScale ); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse( _parent.rotation ) * value; }
		}

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				SetParentLocal( value );
				position = pos;
				rotation = rot;
				localScale = _parent == null ? scale : Vector3.Unscale( scale, _parent.lossyScale );
			}
		}

		internal void SetParentLocal( Transform value )
		{
			if ( _parent != null ) _parent.children.Remove( this );
			_parent = value;
			if ( value != null ) value.children.Add( this );
		}
	}
}
