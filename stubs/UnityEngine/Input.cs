// Stand-in for the Unity engine: the mouse, which the start sets frame by frame.
namespace UnityEngine
{
	public static class Input
	{
		static bool _held, _down, _up;

		public static Vector3 mousePosition { get; private set; }

		/// <summary>Set by the start before a frame: where the mouse is and whether its left button is held.</summary>
		public static void SetMouse( Vector3 position, bool held )
		{
			mousePosition = position;
			_down = held && !_held;
			_up = !held && _held;
			_held = held;
		}

		public static bool GetMouseButtonDown( int button ) { return button == 0 && _down; }
		public static bool GetMouseButton( int button ) { return button == 0 && _held; }
		public static bool GetMouseButtonUp( int button ) { return button == 0 && _up; }
	}
}
