/*
 * Payload for grid actions such as row or column destruction, optionally with sprite ids.
 */
using System.Collections.Generic;

namespace Holoville.TheHateCombinator.EventSYS.Events
{
	public class GridEvent
	{
		#region Public Properties
		// TYPES ░░░░░░░░░░░░░░░░░
		public EType type { get; private set; }

		public List<int> spriteIds { get; private set; }
		#endregion

		#region Constructor
		/// <summary>
		/// spriteIds stays null when omitted, so handlers must check it before reading.
		/// </summary>
		public GridEvent( EType type, List<int> spriteIds = null ) {
			this.type = type;
			this.spriteIds = spriteIds;
		}
		#endregion
	}
}
