using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using Holoville.TheHateCombinator.Enums;
using UnityEngine;

namespace Holoville.TheHateCombinator.GridSYS
{
	/// <summary>
	/// Will manage an ArrowButton used to perform a specific action on a row or column.
	/// </summary>
	[RequireComponent(typeof(HOtk2dButton))]
	public class ArrowButton : MonoBehaviour
	{
		/// <summary>
		/// Being non-serialized, these fields are not saved with the prefab and reset to their
		/// defaults on instantiation, so they must be set in code after spawning.
		/// </summary>
		[System.NonSerialized] public Direction direction = Direction.Up;
		[System.NonSerialized] public int rowIndex;
		[System.NonSerialized] public int columnIndex;
		private HOtk2dButton _fooButton;

		#region GETTERS

		/// <summary>
		/// Gets the transform component of this gameobject.
		/// </summary>
		public Transform trans
		{
			get { return button.trans; }
		}

		/// <summary>
		/// Gets the HOtk2dButton component of this gameobject.
		/// </summary>
		public HOtk2dButton button
		{
			get
			{
				// The component is looked up lazily and cached, so trans works even before Start.
				if (_fooButton == null) _fooButton = GetComponent<HOtk2dButton>();
				return _fooButton;
			}
		}

		#endregion

		#region Unity

		void Start()
		{
			EventSystem.GameStateChanged += GameStateHandler;
		}

		void OnDestroy()
		{
			EventSystem.GameStateChanged -= GameStateHandler;
		}

		#endregion

		#region Event Handlers

		private void GameStateHandler(GameStateEvent e)
		{
			// The button is active only in Gameplay and is disabled in every other state,
			// including GameplayAnimation.
			button.isActive = e.newGameState == GameState.Gameplay;
		}

		#endregion
	}
}
