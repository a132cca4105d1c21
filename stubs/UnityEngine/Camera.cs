// Stand-in for the Unity engine: the one orthographic camera, one world unit a pixel, the screen's
// centre at world (0, 0), looking along +z from z = -10.
namespace UnityEngine
{
	public class Camera
	{
		public static Camera main { get; } = new Camera();

		public Ray ScreenPointToRay( Vector3 pos )
		{
			return new Ray( new Vector3( pos.x - Screen.width * 0.5f, pos.y - Screen.height * 0.5f, -10 ), new Vector3( 0, 0, 1 ) );
		}
	}
}
