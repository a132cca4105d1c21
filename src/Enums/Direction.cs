namespace Holoville.TheHateCombinator.Enums
{
	/// <summary>
	/// Used throughout the game to specify directions
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// These are used as ArrowButton.direction, which defaults to Up.
		/// </summary>
		Up, Down, Left, Right
	}
}
