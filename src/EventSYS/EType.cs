namespace Holoville.TheHateCombinator.EventSYS
{
	/// Used in the EventSystem to distinguish different event types
	public enum EType
	{
		/// <summary>
		/// MainAction and GridAction both carry these values, and each handler switches only on the
		/// ones it needs.
		/// </summary>
		GameEnd, RestartGame, ShowHelpScreen, CreateGameElements, GameStateChanged,
		GridRowDestroyed, GridColumnDestroyed, GridAdjacentIconsDestroyed,
		GridRowSlide, GridColumnSlide
	}
}
