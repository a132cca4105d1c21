// Stand-in for HOTween: how a property moves, as numbers: to which values, on which of its parts,
// relative to where it starts or not. Vector3 has three parts, a Quaternion its three Euler
// angles, a Color four.
using System;
using UnityEngine;

namespace Holoville.HOTween.Plugins.Core
{
	public class TweenPlugin
	{
		readonly float[] _values;
		readonly int _part;
		readonly bool _isRelative;

		/// <summary>part is the one part that moves, or -1 for all of them.</summary>
		internal TweenPlugin( float[] values, int part, bool isRelative )
		{
			_values = values;
			_part = part;
			_isRelative = isRelative;
		}

		/// <summary>Where the property goes from the given start.</summary>
		internal float[] Target( float[] start )
		{
			var end = (float[])start.Clone();
			for ( int i = 0; i < end.Length; i++ ) {
				if ( _part >= 0 && i != _part ) continue;
				float v = _values[_part >= 0 ? 0 : i];
				end[i] = _isRelative ? start[i] + v : v;
			}
			return end;
		}

		internal static float[] Parts( object value )
		{
			if ( value is Quaternion q ) value = q.eulerAngles;
			if ( value is Vector3 v ) return new[] { v.x, v.y, v.z };
			var c = (Color)value;
			return new[] { c.r, c.g, c.b, c.a };
		}

		internal static object FromParts( Type type, float[] p )
		{
			if ( type == typeof( Quaternion ) ) return Quaternion.Euler( new Vector3( p[0], p[1], p[2] ) );
			if ( type == typeof( Vector3 ) ) return new Vector3( p[0], p[1], p[2] );
			return new Color( p[0], p[1], p[2], p[3] );
		}
	}
}
