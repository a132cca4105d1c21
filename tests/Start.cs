using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Runs the start in a process of its own, as the README does, on a script of commands, and reads
/// what it prints. Every run draws the same grid (RANDOM_SEED) and saves in a folder of its own
/// unless given one.
/// </summary>
static class Start
{
	/// <summary>From the title to the setup screen, dropped in.</summary>
	public const string ToSetup = "click 480 320\nwait 1.2\n";
	/// <summary>On to play: icons 1 and 2 picked as most hated, through the help screen.</summary>
	public const string ToGrid = ToSetup + "click 192 350\nclick 256 350\nclick 480 220\nwait 1.2\nclick 580 320\nwait 1.2\n";
	/// <summary>An unknown command: the hint that it prints splits the output into parts.</summary>
	public const string Split = "next\n";
	const string Hint = "commands: move X Y | click X Y | wait S | screen\n";

	public static string[] Play( string script, string saveDir = null )
	{
		var psi = new ProcessStartInfo( "dotnet", typeof( Program ).Assembly.Location ) { RedirectStandardInput = true, RedirectStandardOutput = true };
		psi.Environment["RANDOM_SEED"] = "7";
		psi.Environment["ES2_SAVE_DIR"] = saveDir ?? NewSaveDir();
		psi.Environment["DOTNET_SYSTEM_GLOBALIZATION_INVARIANT"] = "1";
		using ( Process p = Process.Start( psi ) ) {
			p.StandardInput.Write( script );
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			Assert.Equal( 0, p.ExitCode );
			return output.Split( Hint );
		}
	}

	public static string NewSaveDir()
	{
		return Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
	}

	/// <summary>The screen pixel of grid icon (row, column).</summary>
	public static string Cell( int row, int column ) { return (156 + 72 * column) + " " + (500 - 72 * row); }

	/// <summary>The sprite ids of the grid's icons in a screen, [row, column]; -1 where none sits.</summary>
	public static int[,] Grid( string screen )
	{
		var grid = new int[5, 10];
		for ( int r = 0; r < 5; r++ ) for ( int c = 0; c < 10; c++ ) grid[r, c] = -1;
		foreach ( Match m in Regex.Matches( screen, @"^Icon sprite (\d+) at (\d+),(\d+)", RegexOptions.Multiline ) ) {
			int x = int.Parse( m.Groups[2].Value ) - 156, y = 500 - int.Parse( m.Groups[3].Value );
			if ( x % 72 == 0 && y % 72 == 0 && x >= 0 && y >= 0 && x / 72 < 10 && y / 72 < 5 ) grid[y / 72, x / 72] = int.Parse( m.Groups[1].Value );
		}
		return grid;
	}

	/// <summary>Lines of a screen that match the pattern.</summary>
	public static int Count( string screen, string pattern )
	{
		return Regex.Matches( screen, pattern, RegexOptions.Multiline ).Count;
	}

	/// <summary>The icon at (row, column) and every icon joined to it orthogonally through the same sprite.</summary>
	public static List<(int r, int c)> Group( int[,] grid, int row, int column )
	{
		var group = new List<(int r, int c)> { (row, column) };
		for ( int i = 0; i < group.Count; i++ ) {
			foreach ( (int dr, int dc) in new[] { (-1, 0), (1, 0), (0, -1), (0, 1) } ) {
				(int r, int c) n = (group[i].r + dr, group[i].c + dc);
				if ( n.r >= 0 && n.r < 5 && n.c >= 0 && n.c < 10 && grid[n.r, n.c] == grid[row, column] && !group.Contains( n ) ) group.Add( n );
			}
		}
		return group;
	}
}
