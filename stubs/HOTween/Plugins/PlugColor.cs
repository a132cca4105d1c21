// Stand-in for HOTween: tweens a Color.
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public class PlugColor : TweenPlugin
	{
		public PlugColor( Color value ) : base( Parts( value ), -1, false ) { }
	}
}
