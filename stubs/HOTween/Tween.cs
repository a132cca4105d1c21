// Stand-in for HOTween: what tweens and sequences share, their clock and their end.
using System;

namespace Holoville.HOTween.Core
{
	public abstract class Tween
	{
		internal float duration;
		internal Action onComplete;
		internal int loops = 1;
		float _elapsed;
		int _played;
		bool _ended;

		public virtual void Kill() { _ended = true; }

		internal bool Advance( float deltaTime ) { return GoTo( _elapsed + deltaTime ); }

		/// <summary>
		/// Moves to the time given on its own timeline. Returns false once it has ended: its target
		/// is gone, it was killed, or its last loop is done, which fires OnComplete once.
		/// </summary>
		internal bool GoTo( float time )
		{
			if ( _ended ) return false;
			_elapsed = time;
			if ( !Apply( Math.Min( _elapsed, duration ) ) ) _ended = true;
			else if ( _elapsed < duration ) return true;
			else if ( loops < 0 || ++_played < loops ) _elapsed -= duration;
			else {
				_ended = true;
				if ( onComplete != null ) onComplete();
			}
			return !_ended;
		}

		/// <summary>Shows the state at that time; false when there is nothing left to move.</summary>
		internal abstract bool Apply( float time );
	}
}
