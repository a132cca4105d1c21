// Stand-in for HOTween: starts tweens and runs them every frame through a hidden driver object.
using System.Collections.Generic;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		static readonly List<Tween> _running = new List<Tween>();
		static TweenDriver _driver;

		/// <summary>Tweens the properties of the target to the given values; it plays at once.</summary>
		public static Tweener To( object target, float duration, TweenParms parms )
		{
			return Play( new Tweener( target, duration, parms, false ) );
		}

		/// <summary>Sets the properties of the target to the given values now and tweens them back.</summary>
		public static Tweener From( object target, float duration, TweenParms parms )
		{
			return Play( new Tweener( target, duration, parms, true ) );
		}

		static Tweener Play( Tweener tweener )
		{
			Add( tweener );
			return tweener;
		}

		internal static void Add( Tween tween )
		{
			if ( _driver == null ) _driver = new GameObject( "HOTween" ).AddComponent<TweenDriver>();
			if ( !_running.Contains( tween ) ) _running.Add( tween );
		}

		internal static void Remove( Tween tween ) { _running.Remove( tween ); }

		internal static void Update( float deltaTime )
		{
			foreach ( Tween tween in _running.ToArray() ) {
				if ( !tween.Advance( deltaTime ) ) _running.Remove( tween );
			}
		}

		internal static void Clear() { _running.Clear(); }
	}
}
