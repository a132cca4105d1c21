/*
 * Intro screen: shows the version text and, on a released left click, reveals the loading object
 * and loads the next scene in build order.
 */
using Holoville.TheHateCombinator.Data;
using UnityEngine;

namespace Holoville.TheHateCombinator.Brains
{
	public class IntroBrain : MonoBehaviour
	{
		#region Inspector
		public GameObject loadingGO;
		public tk2dTextMesh txtVersion;
		#endregion

		#region Local
		bool _isLoading;
		#endregion

		#region Unity Methods
		void Awake()
		{
			loadingGO.SetActive( false );
		}
		
		void Start()
		{
			txtVersion.text = "v" + Vars.Version;
			txtVersion.Commit();
		}

		void Update()
		{
			if ( !_isLoading && Input.GetMouseButtonUp( 0 ) ) {
				// Set first so later clicks cannot start the load again.
				_isLoading = true;
				loadingGO.SetActive( true );
				Application.LoadLevel( Application.loadedLevel + 1 );
			}
		}
		#endregion
	}
}
