/*
 * A grid tile that shows a sprite, records its row and column, and can be destroyed at once or
 * with a particle effect. In Start its IconHitter is pointed back at it, so raycast hits resolve
 * to the tile. Width and height are measured once from the hitter sprite bounds and then cached.
 */
using Holoville.TheHateCombinator.Data;
using Holoville.TheHateCombinator.Enums;
using UnityEngine;

namespace Holoville.TheHateCombinator.GridSYS
{
	public class GridIcon:MonoBehaviour
	{
		#region Inspector
		public IconHitter hitter;
		public tk2dSprite imgSprite;
		public tk2dSprite selectionSprite;
		#endregion

		#region Local
		[System.NonSerialized] public int rowIndex;
		[System.NonSerialized] public int columnIndex;
		bool _awaitingDestruction;
		GameObject _destructionParticles;
		Vector3 _imgOrScale;
		Transform _fooTrans; // Used by properties and methods. Never access directly, but always as trans
		/// <summary>
		/// A value of -1 means the size has not been measured yet.
		/// </summary>
		float _fooWidth = -1; // Used by width. Never access directly, but always as width
		float _fooHeight = -1; // Used by height. Never access directly, but always as height
		#endregion

		#region Public Properties
		public bool destroyed { get; private set; }

		public int spriteId
		{
			get { return imgSprite.spriteId; }
			set { imgSprite.spriteId = value; }
		}

		/// <summary>
		/// Cached transform for faster access
		/// </summary>
		public Transform trans {
			get { if ( _fooTrans == null ) _fooTrans = transform; return _fooTrans; }
		}

		public float width {
			get {
				// Extents are half-sizes, so doubling gives the full width; for example, an extent
				// of 0.5 gives 1.
				if ( _fooWidth < 0 ) _fooWidth = hitter.sprite.GetBounds().extents.x * 2;
				return _fooWidth;
			}
		}

		public float height {
			get {
				if ( _fooHeight < 0 ) _fooHeight = hitter.sprite.GetBounds().extents.y * 2;
				return _fooHeight;
			}
		}
		#endregion

		#region Unity Methods
		void Awake()
		{
			selectionSprite.gameObject.SetActive( false );
		}

		void Start()
		{
			hitter.icon = this;
			_imgOrScale = imgSprite.scale;
		}

		void Update()
		{
			// With animation, the tile waits until the particle object is gone before destroying
			// itself.
			if ( _awaitingDestruction && _destructionParticles == null ) Destroy( gameObject );
		}

		void OnDestroy()
		{
			// Engine-driven destruction goes through Destroy so that destroyed is set. The call is
			// skipped when Destroy already ran.
			if ( !destroyed ) Destroy();
		}
		#endregion

		#region Public Methods
		public void SetGridIndex( int rowIndex, int columnIndex )
		{
			this.rowIndex = rowIndex;
			this.columnIndex = columnIndex;
		}

		public void Select( bool doSelect )
		{
			if ( destroyed ) return;
			selectionSprite.gameObject.SetActive( doSelect );
			// Selection scales the image to 110% of the scale recorded in Start.
			imgSprite.scale = doSelect ? _imgOrScale * 1.1f : _imgOrScale;
		}

		public void Destroy( bool showDestroyAnimation = false )
		{
			destroyed = true;
			if ( showDestroyAnimation ) {
				_destructionParticles = Instantiate( Vars.destructionParticlesPrefab, trans.position, Quaternion.identity ) as GameObject;
				// The sprites and hitter are removed at once, so the tile vanishes and can't be
				// hit while the particles play.
				Destroy( imgSprite );
				Destroy( selectionSprite );
				Destroy( hitter );
				_awaitingDestruction = true;
			} else {
				Destroy( gameObject );
			}
		}
		#endregion
	}
}
