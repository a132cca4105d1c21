// Stand-in for the Unity engine: the game's screen, 960 x 640 pixels.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}
}
