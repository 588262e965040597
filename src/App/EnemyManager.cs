/*
 * Starts an enemy by setting Archive.Enemy active with the enemy's Id and an escape time
 * escapeTime seconds past now, 30 by default, so at 1000.0 it is 1030.0.
 */
using UnityEngine;
using App.Data;

namespace App
{
	public class EnemyManager : Core.Singleton< EnemyManager >
	{
		[SerializeField]
		private float	escapeTime	= 30f;
		
		public void CreateEnemy( EnemyData.Enemy enemy )
		{
			Archive.Enemy.Active		= true;
			Archive.Enemy.Id			= enemy.Id;
			Archive.Enemy.EscapeTime	= TimeManager.nowTime + escapeTime;
		}
	}
}
