// Stand-in for HOTween: what a tween moves, how and for how long.
using System;
using System.Collections.Generic;
using Holoville.HOTween.Plugins.Core;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, TweenPlugin>> props = new List<KeyValuePair<string, TweenPlugin>>();
		internal EaseType ease = EaseType.EaseOutQuart;
		internal Action onComplete;
		internal int loops = 1;

		public TweenParms Prop( string name, object value ) { return Prop( name, value, false ); }

		public TweenParms Prop( string name, object value, bool isRelative )
		{
			return Prop( name, new TweenPlugin( TweenPlugin.Parts( value ), -1, isRelative ) );
		}

		public TweenParms Prop( string name, TweenPlugin plugin )
		{
			props.Add( new KeyValuePair<string, TweenPlugin>( name, plugin ) );
			return this;
		}

		public TweenParms Ease( EaseType easeType ) { ease = easeType; return this; }
		public TweenParms OnComplete( Action callback ) { onComplete = callback; return this; }

		/// <summary>How many times it plays; -1 plays for ever.</summary>
		public TweenParms Loops( int count ) { loops = count; return this; }
	}
}
