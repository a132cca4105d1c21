/*
 * Each frame in Gameplay state, reduces the left mouse button to a MouseState and passes it, with
 * the pointer position, to GridSystem.
 */
using Holoville.TheHateCombinator.Data;
using Holoville.TheHateCombinator.Enums;
using Holoville.TheHateCombinator.GridSYS;
using UnityEngine;

namespace Holoville.TheHateCombinator.UInputSYS
{
	/// <summary>
	/// Manages input.
	/// </summary>
	public class UInputComponent : MonoBehaviour
	{
		/// <summary>
		/// Update is called once per frame
		/// </summary>
		private void Update()
		{
			if (Vars.gameState != GameState.Gameplay) return;
			
			// JustDown is tested first because GetMouseButton is also true on the press frame.
			MouseState mouseState = (Input.GetMouseButtonDown(0) ? MouseState.JustDown :
				(Input.GetMouseButton(0) ? MouseState.Down : (Input.GetMouseButtonUp(0) ? MouseState.Up : MouseState.Normal)));
			GridSystem.ManageInput(Input.mousePosition, mouseState);
		}
	}
}
