// Stand-in for the Unity engine's PlayerPrefs: the save lasts in PlayerPrefs.txt in the working
// directory, a key=value a line, read at first use and written on each change.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private const string FileName	= "PlayerPrefs.txt";

		private static Dictionary< string, string > prefs;

		private static Dictionary< string, string > Prefs
		{
			get
			{
				return prefs ??= File.Exists( FileName )
					? File.ReadLines( FileName ).Select( a => a.Split( '=', 2 ) ).Where( a => a.Length == 2 ).ToDictionary( a => a[ 0 ], a => a[ 1 ] )
					: new Dictionary< string, string >();
			}
		}

		public static int GetInt( string key, int defaultValue = 0 )
		{
			return Prefs.TryGetValue( key, out var value ) ? int.Parse( value ) : defaultValue;
		}

		public static void SetInt( string key, int value )
		{
			SetString( key, value.ToString() );
		}

		public static string GetString( string key, string defaultValue = "" )
		{
			return Prefs.TryGetValue( key, out var value ) ? value : defaultValue;
		}

		public static void SetString( string key, string value )
		{
			Prefs[ key ]	= value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		private static void Save()
		{
			File.WriteAllLines( FileName, Prefs.Select( a => a.Key + "=" + a.Value ) );
		}
	}
}
