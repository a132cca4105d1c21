/*
 * Drives an in-game button of one ButtonType. It dims and disables itself outside Gameplay, and it
 * marks the row or column destroy button as spent once the grid reports that destruction. Presses
 * are routed to GridSystem or to the help screen. Handlers for EventSystem main, game-state and
 * grid events are added in Awake and removed in OnDestroy, and RestartGame clears the spent flag.
 */
using Holoville.TheHateCombinator.Data;
using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using Holoville.TheHateCombinator.Enums;
using UnityEngine;

namespace Holoville.TheHateCombinator.GridSYS
{
	[RequireComponent( typeof( HOtk2dButton ) )]
	public class GameButton:MonoBehaviour
	{
		#region Public Properties
		public ButtonType type = ButtonType.Pause;
		public Transform trans { get { return button.trans; } }
		public HOtk2dButton button {
			// Fetches the required HOtk2dButton on first use and caches it.
			get { if ( _fooButton == null ) _fooButton = GetComponent<HOtk2dButton>(); return _fooButton; }
		}
		#endregion

		#region Local
		bool _used;
		Color _buttonOrColor;
		HOtk2dButton _fooButton;
		#endregion

		#region Unity Methods
		void Awake()
		{
			// The undimmed colour is stored before anything changes it, so SetButton can restore
			// it later.
			_buttonOrColor = button.sprite.color;
			button.onSelect = ButtonHandler;
			button.onDeselect = ButtonHandler;
			button.onClick = ButtonHandler;
			EventSystem.MainAction += MainActionHandler;
			EventSystem.GameStateChanged += GameStateHandler;
			EventSystem.GridAction += GridActionHandler;
		}

		void OnDestroy()
		{
			EventSystem.MainAction -= MainActionHandler;
			EventSystem.GameStateChanged -= GameStateHandler;
			EventSystem.GridAction -= GridActionHandler;
		}
		#endregion

		#region Methods
		void SetButton()
		{
			button.isActive = !_used && Vars.gameState == GameState.Gameplay;
			// Input works only in Gameplay, but full colour is kept in Gameplay and
			// GameplayAnimation. During GameplayAnimation, an unused button therefore looks normal
			// yet ignores clicks. A used button, or any other state, shows at 0.4 alpha.
			if ( _used || (Vars.gameState != GameState.Gameplay && Vars.gameState != GameState.GameplayAnimation) ) {
				Color c = new Color( _buttonOrColor.r, _buttonOrColor.g, _buttonOrColor.b, 0.4f );
				button.sprite.color = c;
			} else {
				button.sprite.color = _buttonOrColor;
			}
		}
		#endregion

		#region Event Methods
		void MainActionHandler( BasicEvent e )
		{
			switch( e.type ) {
			case EType.RestartGame:
				_used = false;
				SetButton();
				break;
			}
		}
		void GameStateHandler( GameStateEvent e )
		{
			SetButton();
		}
		void GridActionHandler( GridEvent e )
		{
			switch( e.type ) {
			case EType.GridRowDestroyed:
				if ( type == ButtonType.DestroyRow ) {
					_used = true;
					SetButton();
				}
				break;
			case EType.GridColumnDestroyed:
				if ( type == ButtonType.DestroyColumn ) {
					_used = true;
					SetButton();
				}
				break;
			}
		}
		void ButtonHandler( HOtk2dButtonEvent e )
		{
			if (Vars.gameState != GameState.Gameplay) return;
			switch ( e.type ) {
			// Selecting a destroy button arms the grid for a row or column removal, and selecting
			// any other type cancels an armed one.
			case HOtk2dButtonEventType.Select:
				switch ( type ) {
				case ButtonType.DestroyRow:
					GridSystem.PrepareToDestroyRow();
					break;
				case ButtonType.DestroyColumn:
					GridSystem.PrepareToDestroyColumn();
					break;
				default:
					GridSystem.CancelDestroyRowColumn();
					break;
				}
				break;
			case HOtk2dButtonEventType.Click:
				switch ( type ) {
				case ButtonType.Pause:
					GridSystem.CancelDestroyRowColumn();
					EventSystem.OnMainAction( new BasicEvent( EType.ShowHelpScreen ) );
					break;
				}
				break;
			// Deselect and any other event type cancel a pending row or column destruction.
			default:
				GridSystem.CancelDestroyRowColumn();
				break;
			}
		}
		#endregion
	}
}
