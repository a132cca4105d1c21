/*
 * Results panel: AnimateIn fills in the final score, best combo, and the most-points and
 * most-kills stats with their sprites. It then slides the panel in from the side. The restart
 * button calls AppBrain.RestartGameplay, and the RestartGame event that follows destroys this
 * panel.
 */
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.TheHateCombinator.Brains;
using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using UnityEngine;

namespace Holoville.TheHateCombinator.Screens
{
	using HOTween = Holoville.HOTween.HOTween;
	public class EndScreen:MonoBehaviour
	{
		#region Inspector
		public tk2dTextMesh txtScore;
		public tk2dTextMesh txtHighestCombo;
		public tk2dTextMesh txtMostPoints;
		public tk2dTextMesh txtMostKills;
		public tk2dSprite imgMostPoints;
		public tk2dSprite imgMostKills;
		public HOtk2dButton restartButton;
		#endregion

		#region Local
		Tweener _tween;
		#endregion

		#region Unity and GUI Methods
		void Start()
		{
			restartButton.onClick = evt => AppBrain.RestartGameplay();
			EventSystem.MainAction += MainActionHandler;
		}

		void OnDestroy()
		{
			EventSystem.MainAction -= MainActionHandler;
			if ( _tween != null ) {
				_tween.Kill();
				_tween = null;
			}
		}
		#endregion

		#region Public Methods
		public void AnimateIn( float score, int highestCombo, int mostKills, int mostKillsSpriteId, float mostPoints, int mostPointsSpriteId )
		{
			// "n0" formats with group separators and no decimals; for example, 12345.6 becomes
			// 12,346 in an English culture.
			txtScore.text = score.ToString( "n0" );
			txtScore.Commit();
			txtHighestCombo.text = "x" + highestCombo;
			txtHighestCombo.Commit();
			txtMostKills.text = mostKills.ToString( "n0" );
			txtMostKills.Commit();
			txtMostPoints.text = mostPoints.ToString( "n0" );
			txtMostPoints.Commit();
			imgMostPoints.spriteId = mostPointsSpriteId;
			imgMostKills.spriteId = mostKillsSpriteId;
			// Relative From: the panel starts Screen.width units along x from where it rests and
			// eases back over 1 s.
			_tween = HOTween.From( transform, 1, new TweenParms().Prop( "position", new PlugVector3X( Screen.width, true ) ).Ease( EaseType.EaseOutQuart ) );
		}
		#endregion

		#region Event Methods
		void MainActionHandler( BasicEvent e )
		{
			switch ( e.type ) {
			case EType.RestartGame:
				Destroy( gameObject );
				break;
			}
		}
		#endregion
	}
}
