/*
 * Keeps the cat summon flag, its start and stop times, and the can and fish counts in the save
 * under Item. keys, reading PlayerPrefs again on each access. The flag and the times pass through
 * Prefs, while the counts are plain ints that start at 0.
 */
using UnityEngine;

namespace App.Archive
{
	public static class Item
	{
		public static bool CatSummon
		{
			get { return Prefs.GetBool( "Item.CatSummon" ); }
			set { Prefs.SetBool( "Item.CatSummon", value ); }
		}
		
		public static double CatSummonStartTime
		{
			get { return Prefs.GetDouble( "Item.CatSummonStartTime" ); }
			set { Prefs.SetDouble( "Item.CatSummonStartTime", value ); }
		}
		
		public static double CatSummonStopTime
		{
			get { return Prefs.GetDouble( "Item.CatSummonStopTime" ); }
			set { Prefs.SetDouble( "Item.CatSummonStopTime", value ); }
		}
		
		public static int CanNum	{ get { return PlayerPrefs.GetInt( "Item.CanNum", 0 ); } }
		
		public static int FishNum	{ get { return PlayerPrefs.GetInt( "Item.FishNum", 0 ); } }
		
		public static void AddCan( int num )
		{
			// Reads, adds and writes back: SubCan(3) on 5 leaves 2, and SubCan(8) on 5 leaves -3.
			PlayerPrefs.SetInt( "Item.CanNum", CanNum + num );
		}
		
		public static void SubCan( int num )
		{
			AddCan( -num );
		}
		
		public static void AddFish( int num )
		{
			PlayerPrefs.SetInt( "Item.FishNum", FishNum + num );
		}
		
		public static void SubFish( int num )
		{
			AddFish( -num );
		}
	}
}
