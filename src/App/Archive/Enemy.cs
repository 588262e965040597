/*
 * Keeps the current enemy's state in the save: bools and doubles go through Prefs, while ints go
 * straight to PlayerPrefs.
 */
using UnityEngine;

namespace App.Archive
{
	/// <summary>
	/// Active, Id and EscapeTime are written by EnemyManager; the rest is read from the save.
	/// </summary>
	public static class Enemy
	{
		public static bool Active
		{
			get { return Prefs.GetBool( "Enemy.Active" ); }
			set { Prefs.SetBool( "Enemy.Active", value ); }
		}
		
		public static int Id
		{
			get { return PlayerPrefs.GetInt( "Enemy.Id", 0 ); }
			set { PlayerPrefs.SetInt( "Enemy.Id", value ); }
		}
		
		public static double EscapeTime
		{
			// A missing key reads as 0.0.
			get { return Prefs.GetDouble( "Enemy.EscapeTime" ); }
			set { Prefs.SetDouble( "Enemy.EscapeTime", value ); }
		}
		
		public static int LotteryNum	{ get { return PlayerPrefs.GetInt( "Enemy.LotteryNum", 0 ); } }
		
		public static int GetCaptureNum( int id )
		{
			// For id 3 the key is "Enemy.CaptureNum.3". An unsaved id gives 0.
			return PlayerPrefs.GetInt( "Enemy.CaptureNum." + id, 0 );
		}
		
		public static bool GetSawAlbum( int id )
		{
			// An unsaved id reads as false.
			return Prefs.GetBool( "Enemy.SawAlbum." + id );
		}
	}
}
