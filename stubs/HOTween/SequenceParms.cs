// Stand-in for HOTween: the settings of a Sequence.
using System;

namespace Holoville.HOTween
{
	public class SequenceParms
	{
		internal Action onComplete;

		public SequenceParms OnComplete( Action callback ) { onComplete = callback; return this; }
	}
}
