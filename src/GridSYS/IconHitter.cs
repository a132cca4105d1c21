/*
 * Lets raycast hits map back to the GridIcon stored in its icon field.
 */
using UnityEngine;

namespace Holoville.TheHateCombinator.GridSYS
{
	public class IconHitter:MonoBehaviour
	{
		#region Inspector
		public tk2dSprite sprite;
		#endregion

		#region Local
		[System.NonSerialized] public GridIcon icon;
		#endregion
	}
}
