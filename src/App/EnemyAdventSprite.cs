/*
 * Switches a sprite between two inspector-set names: Set(true) picks enemyAdvent and Set(false)
 * picks normal.
 */
using UnityEngine;
using Core.Extend;

namespace App
{
	public class EnemyAdventSprite : MonoBehaviour
	{
		[SerializeField]
		private UISprite	sprite;
		
		[SerializeField]
		private string		normal;

		[SerializeField]
		private string		enemyAdvent;
		
		public void Set( bool flag )
		{
			sprite.spriteName	= flag ? enemyAdvent : normal;
		}
	}
}
