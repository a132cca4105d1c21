// Stand-in for the Unity engine's sound output: playing a clip prints "sound NAME".
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public void PlayOneShot( AudioClip clip ) { System.Console.WriteLine( "sound " + clip.name ); }
	}
}
