/*
 * Help panel with continue and restart buttons that slides in from a y of 0.75 × Screen.height and
 * slides back there when closed. Continue raises CreateGameElements, or returns the state to
 * Gameplay when openedWhilePlaying is set. Restart broadcasts RestartGame. Both buttons then tween
 * the panel out and destroy it.
 */
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.TheHateCombinator.Data;
using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using UnityEngine;

namespace Holoville.TheHateCombinator.Screens
{
	using HOTween = Holoville.HOTween.HOTween;
	public class HelpScreen : MonoBehaviour
	{
		#region Inspector
		public HOtk2dButton continueButton;
		public HOtk2dButton restartButton;
		#endregion

		#region Public Properties
		/// <summary>
		/// The opener must set this before Continue is pressed, because it decides between
		/// CreateGameElements and resuming Gameplay.
		/// </summary>
		[System.NonSerialized] public bool openedWhilePlaying;
		#endregion

		#region Local
		Tweener _tween;
		#endregion

		#region Unity and GUI Methods
		void Start()
		{
			continueButton.onClick += ContinueHandler;
			restartButton.onClick += RestartHandler;
		}

		void OnDestroy()
		{
			if ( _tween != null ) {
				_tween.Kill();
				_tween = null;
			}
		}
		#endregion

		#region Public Methods
		public void AnimateIn()
		{
			_tween = HOTween.From( transform, 1, new TweenParms().Prop( "position", new PlugVector3Y( Screen.height * 0.75f ) ).Ease( EaseType.EaseOutQuart ) );
		}
		#endregion
		#region Methods
		void Destroy()
		{
			_tween = HOTween.To( transform, 0.5f, new TweenParms().Prop( "position", new PlugVector3Y( Screen.height * 0.75f ) ).Ease( EaseType.EaseInQuad ).OnComplete( () => Destroy(gameObject) ) );
		}
		#endregion
		void ContinueHandler( HOtk2dButtonEvent e )
		{
			if ( !openedWhilePlaying ) 	EventSystem.OnMainAction( new BasicEvent( EType.CreateGameElements ) );
			else                       	Vars.gameState = Enums.GameState.Gameplay;
			Destroy();
		}
		void RestartHandler( HOtk2dButtonEvent e )
		{
			EventSystem.OnMainAction( new BasicEvent( EType.RestartGame ) );
			Destroy();
		}
	}
}
