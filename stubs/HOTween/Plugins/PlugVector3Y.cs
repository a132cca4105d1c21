// Stand-in for HOTween: tweens only the y of a Vector3.
using Holoville.HOTween.Plugins.Core;

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Y : TweenPlugin
	{
		public PlugVector3Y( float value, bool isRelative = false ) : base( new[] { value }, 1, isRelative ) { }
	}
}
