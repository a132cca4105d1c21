// Stand-in for HOTween: tweens only the x of a Vector3.
using Holoville.HOTween.Plugins.Core;

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3X : TweenPlugin
	{
		public PlugVector3X( float value, bool isRelative ) : base( new[] { value }, 0, isRelative ) { }
	}
}
