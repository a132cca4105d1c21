using System.Collections.Generic;
using Holoville.TheHateCombinator.Brains;
using Holoville.TheHateCombinator.Enums;
using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using Holoville.TheHateCombinator.Screens;
using UnityEngine;

namespace Holoville.TheHateCombinator.Data
{
	/// <summary>
	/// Static global state shared by all systems.
	/// </summary>
	public static class Vars
	{
		#region Public Properties
		/// <summary>
		/// Shown on the intro screen.
		/// </summary>
		public const string Version = "1.0.100";
		public const bool IsDebug = false;
		/// <summary>Tot icons !! ALSO SET SetupScreen.setupIconPrefab !!</summary>
		public const int TotIcons = 12;
		/// <summary>References AppBrain</summary>
		public static AppBrain appBrain;
		/// <summary>Width of the visible camera area.</summary>
		public static float screenOrthoW;
		/// <summary>Height of the visible camera area.</summary>
		public static float screenOrthoH;
		/// <summary>References used prefabs</summary>
		public static SetupScreen setupScreenPrefab;
		public static HelpScreen helpScreenPrefab;
		public static GameObject destructionParticlesPrefab;
		public static tk2dTextMesh debugTextMeshPrefab;
		// Ids used for sprites. Kept here so no matter the order I use to create sprites, the assigned id won't change
		public static readonly Dictionary<int, string> SpriteNameById = new Dictionary<int, string> {
			{ 0, "Hitler" },
			{ 1, "KKK" },
			{ 2, "Franco" },
			{ 3, "Pope" },
			{ 4, "Zombie" },
			{ 5, "Spider" },
			{ 6, "TV" },
			{ 7, "Superguy" },
			{ 8, "Thunderstorm" },
			{ 9, "Gun" },
			{ 10, "Troll" },
			{ 11, "Silvio B" }
		};

		/// <summary>
		/// Every assignment raises GameStateChanged, even when the value does not change.
		/// </summary>
		public static GameState gameState {
			get { return _gameState; }
			set {
				GameState prevGameState = _gameState;
				_gameState = value;
				EventSystem.OnGameStateChanged( new GameStateEvent( EType.GameStateChanged, prevGameState, value ) );
			}
		}
		#endregion

		#region Local
		/// <summary>
		/// The game starts on Home before any state is set.
		/// </summary>
		static GameState _gameState = GameState.Home;
		#endregion
	}
}
