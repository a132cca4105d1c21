namespace Holoville.TheHateCombinator.Enums
{
	/// <summary>
	/// Different GameStates used to better manage the game logic and UI
	/// </summary>
	public enum GameState
	{
		/// <summary>
		/// Only Gameplay enables input and arrow buttons.
		/// </summary>
		Home, SetupScreen, HelpScreen, Gameplay, GameplayAnimation, GameplayMenu, GameplayEnd
	}
}
