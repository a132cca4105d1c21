/*
 * Names the key string used for the highest score.
 */
namespace Holoville.TheHateCombinator.Enums
{
	public class SaveId
	{
		#region Public Properties
		public const string HighestScore = "HighestScore";
		#endregion
	}
}
