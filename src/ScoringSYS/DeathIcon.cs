/*
 * A one-shot popup for a killed icon: it shows the icon sprite, score and combo multiplier, pops
 * in, holds briefly, then shrinks away. When the sequence completes, it destroys its own game
 * object. For the most hated icon a badge background spins endlessly; otherwise the badge is
 * destroyed. OnDestroy kills both tweens so they don't keep running on a destroyed object.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Holoville.TheHateCombinator.ScoringSYS
{
	using HOTween = Holoville.HOTween.HOTween;
	public class DeathIcon : MonoBehaviour
	{
		#region Inspector
		public tk2dTextMesh txtMultiplier;
		public tk2dTextMesh txtScore;
		public tk2dSprite sprite;
		public GameObject mostHated;
		public Transform mostHatedBgTrans;
		public Transform bg;
		#endregion
		
		#region Local
		Sequence _tweenSeq;
		Tweener _mostHatedTween;
		Transform _fooTrans; // Used by properties and methods. Never access directly, but always as trans
		#endregion

		#region Public Properties

		/// <summary>
		/// Cached transform for faster access
		/// </summary>
		public Transform trans {
			get { if ( _fooTrans == null ) _fooTrans = transform; return _fooTrans; }
		}

		public bool destroyed { get; private set; }
		#endregion

		#region Unity Methods
		void OnDestroy()
		{
			if ( _tweenSeq != null ) {
				_tweenSeq.Kill();
				_tweenSeq = null;
			}
			if ( _mostHatedTween != null ) {
				_mostHatedTween.Kill();
				_mostHatedTween = null;
			}
		}
		#endregion

		#region Public Methods
		public void AnimateAndDestroy( int spriteId, float score, int combo, bool isMostHated )
		{
			if ( !isMostHated ) Destroy( mostHated );
			sprite.spriteId = spriteId;
			txtScore.text = score.ToString( "n0" );
			txtScore.Commit();
			txtMultiplier.text = "x" + combo;
			txtMultiplier.Commit();
			// Timeline: a scale-up from 0.01 and a relative 720-degree spin both start at 0 and
			// last 0.5 s. A 0.1 s pause and a 0.4 s shrink follow, so the popup destroys itself
			// about 1 s after the call.
			_tweenSeq = new Sequence( new SequenceParms().OnComplete( delegate() { Destroy( gameObject ); } ) );
			_tweenSeq.Insert( 0, HOTween.From( trans, 0.5f, new TweenParms().Prop( "localScale", new Vector3( 0.01f, 0.01f, 0.01f ) ).Ease( EaseType.EaseOutBack ) ) );
			_tweenSeq.Insert( 0, HOTween.From( bg.transform, 0.5f, new TweenParms().Prop( "localRotation", new Vector3( 0, 0, 720 ), true ).Ease( EaseType.EaseOutElastic ) ) );
			_tweenSeq.AppendInterval( 0.1f );
			_tweenSeq.Append( HOTween.To( trans, 0.4f, new TweenParms().Prop( "localScale", new Vector3( 0.01f, 0.01f, 0.01f ) ).Ease( EaseType.EaseInQuart ) ) );
			_tweenSeq.Play();
			if ( isMostHated ) {
				// Loops(-1) repeats forever, turning 90 degrees each second, so only OnDestroy
				// stops it.
				_mostHatedTween = HOTween.To( mostHatedBgTrans, 1, new TweenParms().Prop( "rotation", new Vector3( 0, 0, 90 ), true ).Ease( EaseType.Linear ).Loops( -1 ) );
			}
		}
		#endregion
	}
}
