namespace Holoville.TheHateCombinator.Enums
{
	/// <summary>
	/// The different states of a mouse when clicking or dragging
	/// </summary>
	public enum MouseState
	{
		/// <summary>
		/// Normal means no button activity this frame.
		/// </summary>
		Normal, JustDown, Down, Up
	}
}
