/*
 * Keeps the boot count, which Main raises by one at each start, and the gimmick switch, which
 * Prefs stores as 1 or 0.
 */
using UnityEngine;

namespace App.Archive
{
	public static class Setting
	{
		public static int BootCount
		{
			get { return PlayerPrefs.GetInt( "Setting.BootCount", 0 ); }
			set { PlayerPrefs.SetInt( "Setting.BootCount", value ); }
		}
		
		public static bool Gimmick
		{
			get { return Prefs.GetBool( "Setting.Gimmick" ); }
			set { Prefs.SetBool( "Setting.Gimmick", value ); }
		}
	}
}
