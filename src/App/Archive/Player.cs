/*
 * Reads the player's level from the save, giving 1 before any level is stored.
 */
using UnityEngine;

namespace App.Archive
{
	public static class Player
	{
		public static int level	{ get { return PlayerPrefs.GetInt( "Player.level", 1 ); } }
	}
}
