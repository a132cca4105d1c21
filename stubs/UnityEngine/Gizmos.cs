// Stand-in for the Unity engine: editor-only drawing, which never runs in play, so it does nothing.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireCube( Vector3 center, Vector3 size ) { }
	}
}
