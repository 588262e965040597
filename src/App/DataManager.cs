/*
 * Holds the enemy and store tables, so other code reaches them through the singleton.
 */
using App.Data;

namespace App
{
	public class DataManager : Core.Singleton< DataManager >
	{
		public EnemyData	enemyData;
		
		public StoreData	storeData;
	}
}
