using System.Globalization;
using UnityEngine;

namespace App.Archive
{
	/// <summary>
	/// The save's bools and doubles on PlayerPrefs; a double is kept as text, since a float loses
	/// whole minutes at today's epoch seconds.
	/// </summary>
	internal static class Prefs
	{
		public static bool GetBool( string key )
		{
			return PlayerPrefs.GetInt( key, 0 ) == 1;
		}
		
		public static void SetBool( string key, bool value )
		{
			PlayerPrefs.SetInt( key, value ? 1 : 0 );
		}
		
		public static double GetDouble( string key )
		{
			return double.Parse( PlayerPrefs.GetString( key, "0" ), CultureInfo.InvariantCulture );
		}
		
		public static void SetDouble( string key, double value )
		{
			PlayerPrefs.SetString( key, value.ToString( "R", CultureInfo.InvariantCulture ) );
		}
	}
}
