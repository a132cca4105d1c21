// The start: plays the engine's part. It registers the two scenes, loads the title and runs its
// first frame, then reads mouse commands from standard input, one a line, until input ends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Each Frame call runs one engine step of this length. The wait command turns seconds into
	/// steps with it, so "wait 0.5" runs Math.Round(0.5 / (1/60)) = 30 frames.
	/// </summary>
	const float FrameTime = 1 / 60f;
	const string Hint = "commands: move X Y | click X Y | wait S | screen";
	/// <summary>
	/// This is the last pointer position given to Frame. Idle frames reuse it, so the pointer stays
	/// where the last move or click left it.
	/// </summary>
	static Vector3 _mouse;

	public static void Main()
	{
		Engine.RegisterScene( 0, Scenes.BuildTitle );
		Engine.RegisterScene( 1, Scenes.BuildGame );
		Engine.LoadScene( 0 );
		Frame( _mouse, false );
		string line;
		while ( (line = Console.ReadLine()) != null ) {
			string[] w = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
			float x = 0, y = 0;
			// x and y start at 0 because && may skip the TryParse calls, and the compiler would
			// then not see them as assigned.
			bool isPoint = w.Length == 3 && Number( w[1], out x ) && Number( w[2], out y );
			if ( isPoint && w[0] == "move" ) {
				Frame( new Vector3( x, y ), false );
			} else if ( isPoint && w[0] == "click" ) {
				// A click takes two frames: one held at the point, then one released at the same
				// point, because Frame has just stored the point in _mouse.
				Frame( new Vector3( x, y ), true );
				Frame( _mouse, false );
			} else if ( w.Length == 2 && w[0] == "wait" && Number( w[1], out x ) ) {
				// Tiny and negative waits round to zero frames and run nothing; for example, "wait
				// 0.005" is 0.3 frames, which rounds to 0.
				for ( int i = (int)Math.Round( x / FrameTime ); i > 0; i-- ) Frame( _mouse, false );
			} else if ( w.Length == 1 && w[0] == "screen" ) {
				PrintScreen();
			} else {
				Console.WriteLine( Hint );
			}
		}
	}

	static bool Number( string s, out float f )
	{
		return float.TryParse( s, NumberStyles.Float, CultureInfo.InvariantCulture, out f );
	}

	static void Frame( Vector3 mouse, bool held )
	{
		_mouse = mouse;
		Input.SetMouse( mouse, held );
		Engine.Step( FrameTime );
	}

	/// <summary>
	/// One line per live, active sprite and committed text, from the top down, then left to right,
	/// at its screen pixel.
	/// </summary>
	static void PrintScreen()
	{
		var shown = new List<Tuple<Vector3, string, string>>();
		foreach ( tk2dSprite s in (tk2dSprite[])Object.FindObjectsOfType( typeof( tk2dSprite ) ) ) {
			string tail = "";
			float scale = s.scale.x * s.transform.lossyScale.x;
			if ( s.color.a < 1 ) tail += " alpha " + Format( s.color.a );
			// The 0.005 margin keeps float noise from printing. Format shows at most two decimals,
			// so a scale of 0.5 prints "0.5".
			if ( Math.Abs( scale - 1 ) > 0.005f ) tail += " scale " + Format( scale );
			shown.Add( Tuple.Create( s.transform.position, s.gameObject.name + " sprite " + s.spriteId, tail ) );
		}
		foreach ( tk2dTextMesh t in (tk2dTextMesh[])Object.FindObjectsOfType( typeof( tk2dTextMesh ) ) ) {
			if ( t.shownText != null ) shown.Add( Tuple.Create( t.transform.position, t.gameObject.name + " text \"" + t.shownText + "\"", "" ) );
		}
		// World (0, 0) is the screen centre, so adding half the screen size turns world units into
		// pixels counted from the bottom-left.
		var lines = shown.Select( i => new { x = Pixel( i.Item1.x + Screen.width / 2 ), y = Pixel( i.Item1.y + Screen.height / 2 ), head = i.Item2, tail = i.Item3 } );
		// A larger y is higher on screen, so sorting by descending y lists the top rows first, and
		// equal rows go left to right.
		foreach ( var l in lines.OrderByDescending( l => l.y ).ThenBy( l => l.x ) ) Console.WriteLine( l.head + " at " + l.x + "," + l.y + l.tail );
	}

	/// <summary>
	/// Halves round away from zero, so 2.5 gives 3 and -2.5 gives -3, where Math.Round's default
	/// would give 2 and -2.
	/// </summary>
	static int Pixel( float f ) { return (int)Math.Round( f, MidpointRounding.AwayFromZero ); }
	static string Format( float f ) { return f.ToString( "0.##", CultureInfo.InvariantCulture ); }
}
