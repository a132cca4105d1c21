/*
 * Lists four button kinds: column and row destruction, shuffle and pause.
 */
namespace Holoville.TheHateCombinator.Enums
{
	public enum ButtonType
	{
		DestroyColumn, DestroyRow, Shuffle, Pause
	}
}
