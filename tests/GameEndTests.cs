/*
 * Plays one game to its end, restarts it, and runs the program twice more on the same save folder.
 * It then checks the end screen, the reset setup, the kept best score and the order of the sounds.
 * The EndedGame fixture does all the running once, in its constructor. Through IClassFixture,
 * xUnit hands that one instance to every GameEndTests test, so each test only reads its output
 * parts and the numbers derived from them.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// One game played to its end: a click on the top-left icon's group, then 49 slides and one more
/// click past the last move; the end screen's Restart and a new game; then a later run, which
/// plays 50 slides for no points, and a third.
/// </summary>
public class EndedGame
{
	/// <summary>
	/// The first run's parts are, in order: the grid, the screen after the first click, the screen
	/// after the last move, the end screen, the screen after Restart, and the new grid. later and
	/// third hold the second and third runs.
	/// </summary>
	public readonly string[] parts, later, third;
	public readonly string score;
	public readonly int spriteId, combo;

	public EndedGame()
	{
		string save = Start.NewSaveDir();
		// 116,500 is row 0's left arrow, so each repeat slides that row once. Together with the
		// first click, 49 slides make the 50 moves.
		string slides = string.Concat( Enumerable.Repeat( "click 116 500\nwait 0.4\n", 49 ) );
		parts = Start.Play( Start.ToGrid + "screen\n" + Start.Split + "click 156 500\nwait 1\nscreen\n" + Start.Split + slides + "click 116 500\nwait 0.4\nscreen\n" + Start.Split
			+ "wait 1.5\nscreen\n" + Start.Split + "click 480 220\nwait 1.2\nscreen\n" + Start.Split + "click 192 350\nclick 256 350\nclick 480 220\nwait 1.2\nclick 580 320\nwait 1.2\nscreen\n", save );
		int[,] grid = Start.Grid( parts[0] );
		// Only this one group is ever destroyed, so its sprite, size and score must also be the
		// end screen's most kills, most points and highest combo.
		spriteId = grid[0, 0];
		combo = Start.Group( grid, 0, 0 ).Count;
		score = Regex.Match( parts[1], "Score text \"(.*)\"" ).Groups[1].Value;
		// This run uses the same save folder, so its setup should still show the first score as
		// Best, and its 50 slides end a game worth 0 that must not replace it.
		later = Start.Play( Start.ToSetup + "screen\n" + Start.Split + Start.ToGrid.Substring( Start.ToSetup.Length )
			+ string.Concat( Enumerable.Repeat( "click 116 500\nwait 0.4\n", 50 ) ) + "wait 1.5\nscreen\n", save );
		third = Start.Play( Start.ToSetup + "screen\n", save );
	}
}

public class GameEndTests : IClassFixture<EndedGame>
{
	readonly EndedGame _game;

	public GameEndTests( EndedGame game ) { _game = game; }

	[Fact]
	public void TheFiftiethMoveEndsPlayAndASecondLaterTheEndScreenSlidesIn()
	{
		Assert.Contains( "Moves text \"50/50\"", _game.parts[2] );
		Assert.DoesNotContain( "EndScore", _game.parts[2] );
		Assert.Equal( 50, Start.Count( _game.parts[2], "^Icon " ) );
		// Splitting on the end sound must give exactly two pieces, so the sound plays once, and
		// the checks look only at what follows it.
		string[] end = _game.parts[3].Split( "sound gameEndSound\n" );
		Assert.Equal( 2, end.Length );
		Assert.Equal( 0, Start.Count( end[1], "^(Icon|Arrow) " ) );
		Assert.Contains( "EndScore text \"" + _game.score + "\"", end[1] );
		Assert.Contains( "HighestCombo text \"x" + _game.combo + "\"", end[1] );
		Assert.Contains( "MostKillsIcon sprite " + _game.spriteId + " at", end[1] );
		Assert.Contains( "MostKills text \"" + _game.combo + "\"", end[1] );
		Assert.Contains( "MostPointsIcon sprite " + _game.spriteId + " at", end[1] );
		Assert.Contains( "MostPoints text \"" + _game.score + "\"", end[1] );
		Assert.Contains( "Restart sprite 12 at 480,220", end[1] );
	}

	[Fact]
	public void RestartBringsBackTheSetupAndResetsTheGame()
	{
		Assert.DoesNotContain( "EndScore", _game.parts[4] );
		Assert.Equal( 12, Start.Count( _game.parts[4], "^Icon sprite \\d+ at \\d+,350$" ) );
		Assert.Contains( "Moves text \"0/50\"", _game.parts[4] );
		Assert.Contains( "Score text \"0\"", _game.parts[4] );
		Assert.Contains( "Best text \"" + _game.score + "\"", _game.parts[4] );
		// These patterns are anchored at both line ends, so the lines carry no alpha suffix: both
		// wipes are usable again after Restart.
		Assert.Matches( "(?m)^WipeRow sprite 12 at 480,70$", _game.parts[5] );
		Assert.Matches( "(?m)^WipeColumn sprite 12 at 330,70$", _game.parts[5] );
	}

	[Fact]
	public void TheBestScoreIsKeptBetweenRunsUntilBeaten()
	{
		Assert.NotEqual( "0", _game.score );
		Assert.Contains( "Best text \"" + _game.score + "\"", _game.later[0] );
		Assert.Contains( "EndScore text \"0\"", _game.later[1] );
		Assert.Contains( "Best text \"" + _game.score + "\"", _game.third[0] );
	}

	[Fact]
	public void SoundsPlayOnStartDestroySlideAndEnd()
	{
		string all = string.Concat( _game.parts );
		int[] at = new[] { "gameStartSound", "destroyIconSound", "slideIconsSound", "gameEndSound" }.Select( s => all.IndexOf( "sound " + s + "\n" ) ).ToArray();
		Assert.DoesNotContain( -1, at );
		Assert.Equal( at.OrderBy( i => i ), at );
		// The start sound plays twice, once for the first game and once after Restart. There are
		// only 49 slide sounds, so the extra click after the fiftieth move slides nothing.
		Assert.Equal( 2, Start.Count( all, "^sound gameStartSound$" ) );
		Assert.Equal( 49, Start.Count( all, "^sound slideIconsSound$" ) );
	}
}
