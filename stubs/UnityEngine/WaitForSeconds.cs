// Stand-in for the Unity engine: a coroutine that yields this resumes once the seconds have passed.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds( float seconds ) { this.seconds = seconds; }
	}
}
