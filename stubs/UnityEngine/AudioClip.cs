// Stand-in for the Unity engine: a sound, known here only by its name.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip( string name ) { this.name = name; }
	}
}
