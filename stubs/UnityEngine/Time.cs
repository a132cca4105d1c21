// Stand-in for the Unity engine: the length of the current frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}
}
