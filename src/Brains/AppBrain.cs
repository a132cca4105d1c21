/*
 * Bootstraps gameplay: Awake stores the instance in Vars.appBrain, and Start finds every scene
 * MonoBehaviour implementing IStartuppableBrain and calls Startup on each. It then broadcasts a
 * RestartGame main action through EventSystem.
 */
using System.Collections.Generic;
using Holoville.TheHateCombinator.Data;
using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using Holoville.TheHateCombinator.Screens;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Holoville.TheHateCombinator.Brains
{
	public class AppBrain:MonoBehaviour
	{

		#region Unity Methods
		private void Awake()
		{
			Vars.appBrain = this;
		}

		void Start()
		{
			// Run Startup method in any IStartuppableBrain
			MonoBehaviour[] mbs = FindObjectsOfType( typeof( MonoBehaviour ) ) as MonoBehaviour[];
			List<IStartuppableBrain> startuppableBrains = new List<IStartuppableBrain>();
			foreach ( MonoBehaviour mb in mbs ) {
				IStartuppableBrain startuppableBrain = mb as IStartuppableBrain;
				if ( startuppableBrain != null ) startuppableBrains.Add( startuppableBrain );
			}
			foreach( IStartuppableBrain startuppableBrain in startuppableBrains ) {
				startuppableBrain.Startup();
			}

			// This runs after every Startup call, so handlers subscribed during Startup already
			// receive this first RestartGame.
			RestartGameplay();
		}
		#endregion

		#region Public Methods
		public static void RestartGameplay()
		{
			EventSystem.OnMainAction( new BasicEvent( EType.RestartGame ) );
		}

		/// <summary>
		/// Spawns an instance of AppBrain
		/// </summary>
		public static void Spawn()
		{
			// AddComponent runs AppBrain's Awake right away, which registers the new instance in
			// Vars.appBrain.
			GameObject go = new GameObject( "_AppBrain" );
			go.AddComponent<AppBrain>();
		}
		#endregion
	}
}
