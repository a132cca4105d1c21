// Stand-in for HOTween: the curves a tween can follow.
namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear, EaseInQuad, EaseInQuart, EaseOutQuart, EaseOutBack, EaseOutElastic
	}
}
