/*
 * Payload raised by the Vars.gameState setter, carrying the event type and the states before and
 * after the assignment.
 */
using Holoville.TheHateCombinator.Enums;

namespace Holoville.TheHateCombinator.EventSYS.Events
{
	public class GameStateEvent
	{
		#region Public Properties
		// TYPES ░░░░░░░░░░░░░░░░░
		public EType type { get; private set; }

		public GameState prevGameState { get; private set; }
		public GameState newGameState { get; private set; }
		#endregion

		#region Constructor
		/// <summary>
		/// Both states are equal when the setter is given the current state, since it raises the
		/// event anyway.
		/// </summary>
		public GameStateEvent( EType type, GameState prevGameState, GameState newGameState )
		{
			this.type = type;
			this.prevGameState = prevGameState;
			this.newGameState = newGameState;
		}
		#endregion
	}
}
