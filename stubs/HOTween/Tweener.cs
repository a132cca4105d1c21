// Stand-in for HOTween: one tween of named properties of a target, field or property, by an ease.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;

namespace Holoville.HOTween
{
	public class Tweener : Tween
	{
		class Part
		{
			public Func<object> get;
			public Action<object> set;
			public Type type;
			public TweenPlugin plugin;
			public float[] from, to;
		}

		readonly object _target;
		readonly EaseType _ease;
		readonly List<Part> _parts = new List<Part>();
		bool _captured;

		internal Tweener( object target, float duration, TweenParms parms, bool isFrom )
		{
			_target = target;
			this.duration = duration;
			_ease = parms.ease;
			onComplete = parms.onComplete;
			loops = parms.loops;
			foreach ( KeyValuePair<string, TweenPlugin> prop in parms.props ) _parts.Add( Find( prop.Key, prop.Value ) );
			if ( !isFrom ) return;
			// From: the given values now, the current ones at the end.
			_captured = true;
			foreach ( Part p in _parts ) {
				p.to = TweenPlugin.Parts( p.get() );
				p.from = p.plugin.Target( p.to );
				p.set( TweenPlugin.FromParts( p.type, p.from ) );
			}
		}

		Part Find( string name, TweenPlugin plugin )
		{
			PropertyInfo pi = _target.GetType().GetProperty( name );
			if ( pi != null ) return new Part { get = () => pi.GetValue( _target ), set = v => pi.SetValue( _target, v ), type = pi.PropertyType, plugin = plugin };
			FieldInfo fi = _target.GetType().GetField( name );
			return new Part { get = () => fi.GetValue( _target ), set = v => fi.SetValue( _target, v ), type = fi.FieldType, plugin = plugin };
		}

		internal override bool Apply( float time )
		{
			var unityObject = _target as UnityEngine.Object;
			if ( (object)unityObject != null && unityObject == null ) return false;
			if ( !_captured ) {
				// To: the values it has when it starts to move, to the given ones.
				_captured = true;
				foreach ( Part p in _parts ) {
					p.from = TweenPlugin.Parts( p.get() );
					p.to = p.plugin.Target( p.from );
				}
			}
			float e = Ease( _ease, duration > 0 ? time / duration : 1 );
			foreach ( Part p in _parts ) {
				var now = new float[p.from.Length];
				for ( int i = 0; i < now.Length; i++ ) now[i] = p.from[i] * (1 - e) + p.to[i] * e;
				p.set( TweenPlugin.FromParts( p.type, now ) );
			}
			return true;
		}

		static float Ease( EaseType ease, float t )
		{
			switch ( ease ) {
			case EaseType.EaseInQuad: return t * t;
			case EaseType.EaseInQuart: return t * t * t * t;
			case EaseType.EaseOutQuart: return 1 - (float)Math.Pow( 1 - t, 4 );
			case EaseType.EaseOutBack:
				const float s = 1.70158f;
				return 1 + (s + 1) * (float)Math.Pow( t - 1, 3 ) + s * (t - 1) * (t - 1);
			case EaseType.EaseOutElastic:
				if ( t <= 0 || t >= 1 ) return t <= 0 ? 0 : 1;
				return (float)(Math.Pow( 2, -10 * t ) * Math.Sin( (t * 10 - 0.75) * 2 * Math.PI / 3 ) + 1);
			default: return t;
			}
		}
	}
}
