using Holoville.TheHateCombinator.EventSYS.Events;

namespace Holoville.TheHateCombinator.EventSYS
{
	/// <summary>
	/// Static class for the event system.
	/// How to use:<br/>
	///  1) Listen like this: EventSystem.[EventName] += [EventHandler];<br/>
	///  2) Stop listening with: EventSystem.[EventName] -= [EventHandler];<br/>
	///  3) Dispatch events with, for example: EventSystem.OnGameStateChanged([event Object]);<br/>
	/// </summary>
	public static class EventSystem
	{
		#region EVENT HANDLERS (DELEGATES)
		public delegate void EmptyEventHandler();
		public delegate void BasicEventHandler(BasicEvent e);
		public delegate void GameStateEventHandler(GameStateEvent e);
		public delegate void GridEventHandler(GridEvent e);
		#endregion

		#region EVENTS + DISPATCHERS
		/// <summary>MAIN ACTION: For various game events</summary>
		public static event BasicEventHandler MainAction;
		/// <summary>
		/// A null check avoids a NullReferenceException when nobody is listening; with no
		/// listeners, the dispatch does nothing.
		/// </summary>
		public static void OnMainAction(  BasicEvent e  ) { if (MainAction != null) MainAction(e); }
		
		/// <summary>GAME STATE: For when the game state changes</summary>
		public static event GameStateEventHandler GameStateChanged;
		/// <summary>
		/// Handlers run synchronously in subscription order on the caller's thread.
		/// </summary>
		public static void OnGameStateChanged(  GameStateEvent e  ) { if (GameStateChanged != null) GameStateChanged(e); }

		/// <summary>GRID ACTION: For grid related events</summary>
		public static event GridEventHandler GridAction;
		/// <summary>
		/// This follows the same pattern as OnMainAction; dispatching with no subscribers is a
		/// no-op.
		/// </summary>
		public static void OnGridAction(GridEvent e) { if (GridAction != null) GridAction(e); }
		#endregion
	}
}
