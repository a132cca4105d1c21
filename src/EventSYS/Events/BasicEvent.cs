/*
 * Minimal event payload that carries only an EType, for main actions such as RestartGame.
 */
namespace Holoville.TheHateCombinator.EventSYS.Events
{
	public class BasicEvent
	{
		#region Public Properties
		// TYPES ░░░░░░░░░░░░░░░░░
		public EType type { get; private set; }
		#endregion

		#region Constructor
		public BasicEvent( EType type )
		{
			this.type = type;
		}
		#endregion
	}
}
