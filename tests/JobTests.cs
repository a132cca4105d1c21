/*
 * Drives the program through Start.Play with scripts of moves, clicks and waits, and checks the
 * screens it prints, one feature per test. Setup icon i sits at 128 + 64 × i on y 350, and grid
 * cells come from Start.Cell. Arrows lie 40 pixels outside the grid's edges, and the top bar holds
 * the column wipe at 330, the row wipe at 480 and pause at 630, all on y 70. Every run uses seed
 * 7, so one run can read a grid and another can act on it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, each through the start, as a player would go.</summary>
public class JobTests
{
	/// <summary>
	/// Picks setup icons 1 and 2, then presses Continue, which leaves the help screen open.
	/// </summary>
	const string Pick = "click 192 350\nclick 256 350\nclick 480 220\nwait 1.2\n";

	[Fact]
	public void TitleShowsTheVersionAndTheFirstReleaseLoadsTheGame()
	{
		// A 0.1 second wait is enough for the game screen to replace the title, with the move
		// counter shown and the version gone.
		string[] parts = Start.Play( "screen\n" + Start.Split + "click 480 320\nwait 0.1\nscreen\n" );
		Assert.Contains( "Version text \"v1.0.100\" at 480,120", parts[0] );
		Assert.DoesNotContain( "Loading", parts[0] );
		Assert.DoesNotContain( "Version", parts[1] );
		Assert.Contains( "Moves text \"0/50\"", parts[1] );
	}

	[Fact]
	public void GameStartDropsInTheSetupScreen()
	{
		string[] parts = Start.Play( "click 480 320\nwait 0.3\nscreen\n" + Start.Split + "wait 1\nscreen\n" );
		// After 0.3 seconds icon 0 is at its x but not yet at y 350, so the icons are still
		// dropping in; one second later all twelve are in place.
		Assert.DoesNotContain( "Icon sprite 0 at 128,350", parts[0] );
		Assert.Contains( "Icon sprite 0 at 128,", parts[0] );
		for ( int i = 0; i < 12; i++ ) Assert.Contains( "Icon sprite " + i + " at " + (128 + 64 * i) + ",350\n", parts[1] );
		Assert.Equal( 12, Start.Count( parts[1], "^Icon " ) );
		Assert.Contains( "Continue sprite 12 at 480,220 alpha 0.4", parts[1] );
		Assert.Contains( "Moves text \"0/50\"", parts[1] );
		Assert.Contains( "Score text \"0\"", parts[1] );
		Assert.Contains( "Best text \"0\"", parts[1] );
		Assert.DoesNotContain( "MostHated", parts[1] );
	}

	[Fact]
	public void PickingKeepsTheTwoLatestAndContinueNeedsExactlyTwo()
	{
		// The five clicks leave only icons 2 and 3 (x 256 and 320) picked, so only the two latest
		// picks are kept. Clicking icon 2 again unpicks it, which leaves one pick, so Continue
		// stays dim and nothing opens. Picking icon 4 then makes two picks again.
		string[] parts = Start.Play( Start.ToSetup + "click 128 350\nclick 128 350\nclick 192 350\nclick 256 350\nclick 320 350\nscreen\n" + Start.Split
			+ "click 256 350\nclick 480 220\nwait 1.2\nscreen\n" + Start.Split + "click 384 350\nclick 480 220\nwait 1.2\nscreen\n" );
		Assert.Equal( 2, Start.Count( parts[0], "^Selection " ) );
		Assert.Contains( "Selection sprite 12 at 256,350", parts[0] );
		Assert.Contains( "Selection sprite 12 at 320,350", parts[0] );
		Assert.Matches( "(?m)^Continue sprite 12 at 480,220$", parts[0] );
		Assert.Contains( "Continue sprite 12 at 480,220 alpha 0.4", parts[1] );
		Assert.DoesNotContain( "Restart", parts[1] );
		// Setup icon i shows sprite i, so picks 3 and 4 appear as the two most hated sprites.
		Assert.Contains( "MostHated0 sprite 3 at", parts[2] );
		Assert.Contains( "MostHated1 sprite 4 at", parts[2] );
		Assert.Contains( "Continue sprite 12 at 580,320", parts[2] );
		Assert.Contains( "Restart sprite 12 at 380,320", parts[2] );
		Assert.Equal( 0, Start.Count( parts[2], "^Icon " ) );
	}

	[Fact]
	public void HelpScreenRestartsTheSetupOrBuildsTheGrid()
	{
		string[] parts = Start.Play( Start.ToSetup + Pick + "click 380 320\nwait 1.2\nscreen\n" + Start.Split + Pick + "click 580 320\nwait 1.2\nscreen\n" );
		// Continue builds the 5 × 10 grid with 30 arrows, one at each end of the 10 columns and
		// the 5 rows, and it fills every cell.
		Assert.Equal( 12, Start.Count( parts[0], "^Icon sprite \\d+ at \\d+,350$" ) );
		Assert.DoesNotContain( "Restart", parts[0] );
		Assert.Equal( 50, Start.Count( parts[1], "^Icon " ) );
		Assert.Equal( 30, Start.Count( parts[1], "^Arrow " ) );
		Assert.DoesNotContain( -1, Start.Grid( parts[1] ).Cast<int>() );
	}

	[Fact]
	public void HoverSelectsTheIconOrTheArmedColumn()
	{
		// Cell(2, 3) is the pixel 372,356, that is 156 + 72 × 3 and 500 − 72 × 2.
		string cell = Start.Cell( 2, 3 );
		string[] parts = Start.Play( Start.ToGrid + "move " + cell + "\nscreen\n" + Start.Split + "move 10 10\nscreen\n" + Start.Split
			+ "click 330 70\nmove " + cell + "\nscreen\n" );
		Assert.Equal( 1, Start.Count( parts[0], "^Selection " ) );
		Assert.Contains( "Selection sprite 12 at 372,356", parts[0] );
		Assert.Matches( "Icon sprite \\d+ at 372,356 scale 1.1", parts[0] );
		Assert.Equal( 0, Start.Count( parts[1], "^Selection " ) );
		// With the column wipe armed, hovering the same cell selects all five icons of column 3 at
		// x 372.
		Assert.Equal( 5, Start.Count( parts[2], "^Selection sprite 12 at 372," ) );
		Assert.Equal( 5, Start.Count( parts[2], "^Selection " ) );
	}

	[Theory]
	[InlineData( true )]
	[InlineData( false )]
	public void ClickDestroysTheGroupJoinedRoundBendsAndScoresIt( bool mostHated )
	{
		int[,] before = Start.Grid( Start.Play( Start.ToGrid + "screen\n" )[0] );
		// Builds the group of each of the 50 cells. It keeps the groups whose sprite is 1 or 2
		// (the icons ToGrid picks as most hated) when mostHated is true, and the others when it is
		// false, then takes the largest.
		List<(int r, int c)> group = Enumerable.Range( 0, 50 ).Select( i => Start.Group( before, i / 10, i % 10 ) )
			.Where( g => (before[g[0].r, g[0].c] <= 2 && before[g[0].r, g[0].c] >= 1) == mostHated ).OrderByDescending( g => g.Count ).First();
		int n = group.Count;
		Assert.True( group.Select( p => p.r ).Distinct().Count() > 1 && group.Select( p => p.c ).Distinct().Count() > 1, "the seed's group bends" );
		// For n = 3 the points are 1000 × 3 × 4 = 12,000, and 18,000 for most hated icons; n0
		// prints them with group separators.
		float points = 1000 * n * (1 << (n - 1)) * (mostHated ? 1.5f : 1);
		string shown = points.ToString( "n0", CultureInfo.InvariantCulture );
		// The click lands on the last cell that Group added, so the destruction must reach the
		// rest of the group from there.
		string[] parts = Start.Play( Start.ToGrid + "click " + Start.Cell( group[n - 1].r, group[n - 1].c ) + "\nwait 0.1\nscreen\n" + Start.Split + "wait 1\nscreen\n" );

		Assert.Contains( "sound destroyIconSound", parts[0] );
		Assert.Equal( n, Start.Count( parts[0], "^Particles " ) );
		Assert.Contains( "Combo text \"x" + n + "\"", parts[0] );
		Assert.Contains( "Points text \"" + shown + "\"", parts[0] );
		Assert.Equal( mostHated, parts[0].Contains( "MostHatedBg" ) );
		Assert.Contains( "Score text \"" + shown + "\"", parts[1] );
		Assert.Contains( "Moves text \"1/50\"", parts[1] );
		Assert.DoesNotContain( "Particles", parts[1] );
		Assert.DoesNotContain( "Combo", parts[1] );
		int[,] after = Start.Grid( parts[1] );
		for ( int c = 0; c < 10; c++ ) {
			// kept lists the column's survivors from top to bottom. They must end in the bottom
			// rows in the same order, with new icons above them: if rows 1 and 3 go, rows 0, 2 and
			// 4 move to rows 2, 3 and 4.
			int[] kept = Enumerable.Range( 0, 5 ).Where( r => !group.Contains( (r, c) ) ).Select( r => before[r, c] ).ToArray();
			Assert.Equal( kept, Enumerable.Range( 5 - kept.Length, kept.Length ).Select( r => after[r, c] ) );
			for ( int r = 0; r < 5; r++ ) Assert.NotEqual( -1, after[r, c] );
		}
	}

	[Fact]
	public void ArrowsSlideRowsAndColumnsRoundAndOnlyInGameplay()
	{
		string[] parts = Start.Play( Start.ToGrid + "screen\n" + Start.Split + "click 116 500\nclick 116 500\nwait 0.5\nclick 844 212\nwait 0.5\n"
			+ "click 372 540\nwait 0.5\nclick 516 172\nwait 0.5\nscreen\n" + Start.Split + "click 480 70\nmove " + Start.Cell( 2, 3 ) + "\nscreen\n" + Start.Split
			+ "move " + Start.Cell( 2, 5 ) + "\nscreen\n" + Start.Split + "click 330 70\nmove " + Start.Cell( 0, 7 ) + "\nscreen\n" + Start.Split + "move " + Start.Cell( 4, 2 ) + "\nscreen\n" );
		// The expected grid applies the slides in click order. The repeated click on row 0's left
		// arrow, sent with no wait, counts once, so the five arrow clicks give Moves 4/50.
		int[,] g = Start.Grid( parts[0] ), expected = new int[5, 10];
		for ( int r = 0; r < 5; r++ ) for ( int c = 0; c < 10; c++ ) expected[r, c] = g[r, c];
		for ( int c = 0; c < 10; c++ ) expected[0, c] = g[0, (c + 1) % 10];
		for ( int c = 0; c < 10; c++ ) expected[4, c] = g[4, (c + 9) % 10];
		// The column slides read from a copy of the grid as it stands after the row slides.
		// Writing in place would read cells already moved, since each column wraps round.
		g = (int[,])expected.Clone();
		for ( int r = 0; r < 5; r++ ) expected[r, 3] = g[(r + 1) % 5, 3];
		for ( int r = 0; r < 5; r++ ) expected[r, 5] = g[(r + 4) % 5, 5];
		Assert.Equal( expected, Start.Grid( parts[1] ) );
		Assert.Equal( 50, Start.Count( parts[1], "^Icon " ) );
		Assert.Contains( "Moves text \"4/50\"", parts[1] );
		Assert.Equal( 4, Start.Count( parts[1], "^sound slideIconsSound" ) );
		// An armed wipe's hover selects the row or column that the grid holds for the icon: it is where the icons show.
		string[] lines = { ",356$", ",356$", " at 660,", " at 300," };
		// Parts 2 and 3 hover cells (2,3) and (2,5) with the row wipe armed, which selects 10
		// icons on y 356. Parts 4 and 5 hover (0,7) and (4,2) with the column wipe armed, which
		// selects 5 icons on x 660 and on x 300.
		for ( int i = 0; i < 4; i++ ) {
			Assert.Equal( i < 2 ? 10 : 5, Start.Count( parts[i + 2], "^Selection " ) );
			Assert.Equal( i < 2 ? 10 : 5, Start.Count( parts[i + 2], "^Selection .*" + lines[i] ) );
		}
	}

	[Fact]
	public void WipesClearARowOrAColumnOnceAGameWithoutPoints()
	{
		string[] parts = Start.Play( Start.ToGrid + "screen\n" + Start.Split + "click 480 70\nclick " + Start.Cell( 1, 4 ) + "\nwait 1\nscreen\n" + Start.Split
			+ "click 480 70\nmove " + Start.Cell( 3, 3 ) + "\nscreen\n" + Start.Split + "click 330 70\nclick " + Start.Cell( 2, 7 ) + "\nwait 0.1\nscreen\n" + Start.Split
			+ "wait 1\nscreen\n" + Start.Split + "click 630 70\nwait 1.2\nclick 380 320\nwait 1.2\n" + Pick + "click 580 320\nwait 1.2\nclick 480 70\nclick " + Start.Cell( 2, 2 ) + "\nwait 0.1\nscreen\n" );
		// The row wipe on row 1 drops row 0 into row 1 and leaves rows 2 to 4 in place, and it
		// scores nothing.
		int[,] before = Start.Grid( parts[0] ), after = Start.Grid( parts[1] );
		for ( int c = 0; c < 10; c++ ) {
			Assert.Equal( before[0, c], after[1, c] );
			for ( int r = 2; r < 5; r++ ) Assert.Equal( before[r, c], after[r, c] );
		}
		Assert.Contains( "sound destroyIconSound", parts[1] );
		Assert.Contains( "Moves text \"1/50\"", parts[1] );
		Assert.Contains( "Score text \"0\"", parts[1] );
		Assert.Contains( "WipeRow sprite 12 at 480,70 alpha 0.4", parts[1] );
		// The row wipe is already spent, so pressing it again arms nothing, and the hover selects
		// a single icon.
		Assert.Equal( 1, Start.Count( parts[2], "^Selection " ) );
		Assert.Equal( 5, Start.Count( parts[3], "^Particles sprite 12 at 660," ) );
		Assert.Equal( 5, Start.Count( parts[3], "^Particles " ) );
		Assert.Contains( "Moves text \"2/50\"", parts[3] );
		Assert.Contains( "Score text \"0\"", parts[3] );
		Assert.Contains( "WipeColumn sprite 12 at 330,70 alpha 0.4", parts[3] );
		// One second later no icon line carries an alpha, so the refilled icons show fully.
		Assert.Equal( 0, Start.Count( parts[4], "^Icon .* alpha" ) );
		// After pause, Restart and a new setup, the row wipe clears row 2 (y 356) again, and Moves
		// starts again from 1.
		Assert.Equal( 10, Start.Count( parts[5], "^Particles sprite 12 at \\d+,356$" ) );
		Assert.Contains( "Moves text \"1/50\"", parts[5] );
		Assert.Contains( "WipeRow sprite 12 at 480,70 alpha 0.4", parts[5] );
		Assert.Matches( "(?m)^WipeColumn sprite 12 at 330,70$", parts[5] );
	}

	[Fact]
	public void PauseOpensTheHelpScreenThatResumesOrRestarts()
	{
		string[] parts = Start.Play( Start.ToGrid + "screen\n" + Start.Split + "click 630 70\nwait 1.2\nclick 116 500\nwait 0.5\nscreen\n" + Start.Split
			+ "click 580 320\nwait 1.2\nmove " + Start.Cell( 0, 0 ) + "\nscreen\n" + Start.Split + "click 630 70\nwait 1.2\nclick 380 320\nwait 1.2\nscreen\n" );
		int[,] grid = Start.Grid( parts[0] );
		// While paused, a click on row 0's left arrow changes neither the grid nor Moves.
		Assert.Contains( "Continue sprite 12 at 580,320", parts[1] );
		Assert.Contains( "Restart sprite 12 at 380,320", parts[1] );
		Assert.Equal( grid, Start.Grid( parts[1] ) );
		Assert.Contains( "Moves text \"0/50\"", parts[1] );
		Assert.DoesNotContain( "Restart", parts[2] );
		Assert.Equal( grid, Start.Grid( parts[2] ) );
		// After Continue, hovering cell (0,0) at 156,500 selects it again, so input reaches the
		// grid once more.
		Assert.Contains( "Selection sprite 12 at 156,500", parts[2] );
		Assert.Equal( 12, Start.Count( parts[3], "^Icon sprite \\d+ at \\d+,350$" ) );
		Assert.Equal( 0, Start.Count( parts[3], "^Arrow " ) );
	}
}
