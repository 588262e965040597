/*
 * Shows its sprite only when at least one enemy has been captured but not yet viewed in the album,
 * and checks this again every 31 frames.
 */
using UnityEngine;
using Core;
using App.Archive;
using App.Data;

namespace App
{
	public class UIAlbumNew : MonoBehaviour
	{
		[SerializeField]
		private EnemyData enemyData;
		
		private UISprite	sprite;
		
		private	int	counter = 0;
		
		private void Awake()
		{
			sprite	= this.GetComponent< UISprite >();
		}
		
		private void Start()
		{
			// Setting the counter past 30 and calling Update makes the first check run at once
			// instead of after 31 frames.
			counter = 1000;
			Update();
		}

		private void Update()
		{
			counter = counter + 1;
			if( 30 < counter)
			{
				counter = 0;
				bool enableCheck = false;
				
				foreach (var enemy in enemyData.EnemyList)
				{
					if(CaptureCheck(enemy.Id) && !SawCheck(enemy.Id))
					{
						enableCheck = true;
						// One match is enough to show the sprite.
						break;
					}
				}
				
				sprite.enabled = enableCheck;
			}
		}
		
		private bool CaptureCheck(int id)
		{
			return 0 < Enemy.GetCaptureNum(id);
		}
		
		private bool SawCheck(int id)
		{
        	return Enemy.GetSawAlbum(id);
		}
	}
}
