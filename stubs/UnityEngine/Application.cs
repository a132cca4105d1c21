// Stand-in for the Unity engine: scene loading, by the index the start registered each scene under.
namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel( int index ) { Engine.pendingLevel = index; }
	}
}
