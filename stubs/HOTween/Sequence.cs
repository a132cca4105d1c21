// Stand-in for HOTween: tweens placed on one timeline, which plays them at their times.
using System;
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public class Sequence : Tween
	{
		readonly List<KeyValuePair<float, Tween>> _parts = new List<KeyValuePair<float, Tween>>();

		public Sequence( SequenceParms parms )
		{
			onComplete = parms.onComplete;
		}

		/// <summary>Places the tween at the time given; it then runs on this timeline, not on its own.</summary>
		public void Insert( float time, Tween tween )
		{
			HOTween.Remove( tween );
			_parts.Add( new KeyValuePair<float, Tween>( time, tween ) );
			duration = Math.Max( duration, time + tween.duration );
		}

		public void Append( Tween tween ) { Insert( duration, tween ); }
		public void AppendInterval( float seconds ) { duration += seconds; }
		public void Play() { HOTween.Add( this ); }

		public override void Kill()
		{
			base.Kill();
			foreach ( KeyValuePair<float, Tween> part in _parts ) part.Value.Kill();
		}

		internal override bool Apply( float time )
		{
			foreach ( KeyValuePair<float, Tween> part in _parts.ToArray() ) {
				if ( time >= part.Key ) part.Value.GoTo( time < duration ? time - part.Key : part.Value.duration );
			}
			return true;
		}
	}
}
