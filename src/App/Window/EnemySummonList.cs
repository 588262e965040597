/*
 * Shows one of two pick lists for a summon, the enemy list for a single summon and the level list
 * for a group, and hands the chosen enemy to ShopController. Close hides both lists and then runs
 * the callback.
 */
using UnityEngine;

namespace App.Window
{
	/// <summary>
	/// The level list's buttons call ShopController.SelectEnemySummon( level ); the enemy list's
	/// call SelectEnemy( id ).
	/// </summary>
	public class EnemySummonList : Core.Singleton< EnemySummonList >
	{
		[SerializeField]
		private GameObject	enemyList;
		
		[SerializeField]
		private GameObject	levelList;
		
		public void EnemySummon()
		{
			enemyList.SetActive( true );
		}
		
		public void EnemySummonGroup()
		{
			levelList.SetActive( true );
		}
		
		public void SelectEnemy( int id )
		{
			// An unknown id gives null from Find, and that null goes on to SelectEnemySummon.
			var enemy	= Core.Singleton< DataManager >.Instance.enemyData.EnemyList.Find( a => a.Id == id );
			Core.Singleton< ShopController >.Instance.SelectEnemySummon( enemy );
		}
		
		public void Close( System.Action closed )
		{
			enemyList.SetActive( false );
			levelList.SetActive( false );
			closed();
		}
	}
}
