// Stand-in for the ES2 save API: each key's value kept as invariant text in a file of its own, in
// the folder that ES2_SAVE_DIR names, or else in the user's local application data.
using System;
using System.Globalization;
using System.IO;

public static class ES2
{
	static string Folder {
		get {
			return Environment.GetEnvironmentVariable( "ES2_SAVE_DIR" )
				?? Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), "es2-saves" );
		}
	}

	public static bool Exists( string key ) { return File.Exists( Path.Combine( Folder, key ) ); }

	public static T Load<T>( string key )
	{
		return (T)Convert.ChangeType( File.ReadAllText( Path.Combine( Folder, key ) ), typeof( T ), CultureInfo.InvariantCulture );
	}

	public static void Save<T>( T value, string key )
	{
		Directory.CreateDirectory( Folder );
		File.WriteAllText( Path.Combine( Folder, key ), Convert.ToString( value, CultureInfo.InvariantCulture ) );
	}
}
