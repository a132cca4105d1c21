using Holoville.TheHateCombinator.Data;
using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using Holoville.TheHateCombinator.Enums;
using Holoville.TheHateCombinator.GridSYS;
using Holoville.TheHateCombinator.Screens;
using UnityEngine;
using Holoville.TheHateCombinator.UInputSYS;

namespace Holoville.TheHateCombinator.Brains
{
	/// <summary>
	/// Game brain for "pure gameplay logic" scenes: THIS GAME SCENE
	/// </summary>
	public class GameplayBrain : MonoBehaviour, IStartuppableBrain
	{
		/// <summary>
		/// Prefab of SetupScreen.
		/// </summary>
		public SetupScreen setupScreenPrefab;
		/// <summary>
		/// Prefab of HelpScreen.
		/// </summary>
		public HelpScreen helpScreenPrefab;
		/// <summary>
		/// The center of the grid
		/// </summary>
		public Vector2 gridCenter = new Vector2(0, 36);
		/// <summary>
		/// Horizontal icons to be created on the grid
		/// </summary>
		public int gridIconsXRow = 10;
		/// <summary>
		/// Vertical icons to be created on the grid
		/// </summary>
		public int gridIconsXColumn = 5;
		/// <summary>
		/// The horizontal/vertical distance between each grid icon
		/// </summary>
		public float gridIconsDistance = 8;
		/// <summary>
		/// The horizontal/vertical distance from the edge of the grid for arrow buttons
		/// </summary>
		public float arrowButtonsDistance = 8;
		/// <summary>
		/// The prefab of an icon to use as cache for spawning grid icons
		/// </summary>
		public GridIcon cachedIcon;
		/// <summary>
		/// The prefab of an arrow button, used on the sides of the grid to manage row/column slidings
		/// </summary>
		public ArrowButton arrowButton;
		/// <summary>
		/// The particles that are spawned whenever a grid icon is destroyed
		/// </summary>
		public GameObject destructionParticles;
		/// <summary>
		/// A debug text of type tk2dTextMesh, if attached allows to see debug output ingame.
		/// </summary>
		public tk2dTextMesh debugTextMesh;

		
		#region API

		/// <summary>
		/// Startup is called after all singletons have been spawned.
		/// </summary>
		public void Startup()
		{
			// Add an UInputComponent to manage generic input.
			// Cannot placed in editor otherwise OnDestroy() gets called every time
			// the scene is loaded for a moment, and we don't want it to stop.
			gameObject.AddComponent<UInputComponent>();

			// Set prefabs for the Vars class,
			// so other classes can reference those prefabs just by calling Vars.[prefabName].
			Vars.setupScreenPrefab = setupScreenPrefab;
			// These static references are assigned in Startup, which AppBrain runs before its first
			// RestartGame whichever Start the engine calls first.
			Vars.helpScreenPrefab = helpScreenPrefab;
			Vars.destructionParticlesPrefab = destructionParticles;
			Vars.debugTextMeshPrefab = debugTextMesh;

			// Subscribing to a static event keeps this instance reachable until the unsubscribe in
			// OnDestroy runs.
			EventSystem.MainAction += MainActionHandler;
		}

		#endregion

		
		#region Unity

		// Use this for initialization
		void Start()
		{
			// If app has been started from some other non-default scene
			if (Vars.appBrain == null) AppBrain.Spawn();
		}
		
		void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.green;
			// The cube marks the grid center's height with a 960-wide line, 1 unit tall, drawn
			// only while selected.
			Gizmos.DrawWireCube(gridCenter, new Vector3(960, 1));
		}
		
		void OnDestroy()
		{
			// Without this the static event would still call the handler of a destroyed brain
			// after a scene change.
			EventSystem.MainAction -= MainActionHandler;
		}
		
		#endregion

		
		#region MAIN

		private void CreateGrid() 
		{
			GridSystem.CreateGrid(
				gridCenter,
				gridIconsXRow, gridIconsXColumn, gridIconsDistance, arrowButtonsDistance,
				cachedIcon, arrowButton
			);
		}
		
		#endregion

		
		#region EVENTS

		/// <summary>
		/// [EventSystem::MainAction]<br/>
		/// Dispatched during various game events, check the type of the event
		/// to know what is being called.
		/// </summary>
		/// <param name='e'>The BasicEvent that wraps the object sent and has information about what happened</param>
		private void MainActionHandler(BasicEvent e)
		{
			switch(e.type) {
			case EType.RestartGame: // SETUP GAME
				Vars.gameState = GameState.SetupScreen;
				// Clear grid for new game (eventually)
				GridSystem.ClearGrid();
				// The screen is spawned from the prefab stored in Vars, so Startup must have run
				// before RestartGame arrives.
				SetupScreen ss = (Instantiate(Vars.setupScreenPrefab.gameObject) as GameObject).GetComponent<SetupScreen>();
				ss.AnimateIn();
				break;
			case EType.ShowHelpScreen: // SHOW HELP SCREEN
				// The state is read before it is overwritten so the help screen can tell whether
				// it was opened mid-game.
				GameState prevGameState = Vars.gameState;
				Vars.gameState = GameState.HelpScreen;
				HelpScreen hs = (Instantiate(Vars.helpScreenPrefab.gameObject) as GameObject).GetComponent<HelpScreen>();
				// This is true only when help was requested from Gameplay; from SetupScreen or
				// Home it is false.
				hs.openedWhilePlaying = prevGameState == GameState.Gameplay;
				hs.AnimateIn();
				break;
			case EType.CreateGameElements: // SETUP GAME ELEMENTS
				// The state is set to Gameplay before the grid is built, so input starts reaching
				// the grid on the next Update.
				Vars.gameState = GameState.Gameplay;
				// Create grid
				CreateGrid();
				break;
			// Other event types on this channel, such as GameEnd, are ignored here.
			default:
				break;
			}
		}

		#endregion
	}
}
