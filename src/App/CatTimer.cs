/*
 * Shows a mm:ss countdown and an icon while the cat summon is on, no enemy is active and the game
 * is not paused, and hides both otherwise.
 */
using UnityEngine;
using Core.Extend;
using App.Archive;

namespace App
{
	public class CatTimer : MonoBehaviour
	{
		[SerializeField]
		private UILabel		timerLabel;

		[SerializeField]
		private GameObject	icon;
		
		private string text = "{0:D2}:{1:D2}";
		
		private void Update()
		{
			if( Archive.Item.CatSummon && !Enemy.Active && !Core.Singleton< Main >.Instance.pause )
			{
				timerLabel.enabled	= true;
				// The summon lasts 60 seconds from its start; e.g. start 100, now 130.4 gives
				// 29.6, cut to 29 and shown as 00:29, and any negative value shows 00:00.
				var remaining		= (int)( Archive.Item.CatSummonStartTime + 60 - TimeManager.nowTime );
				timerLabel.text		= remaining < 0 ? string.Format( text, 0, 0 ) : string.Format (text, remaining/60, remaining%60);
				icon.SetActive( true );
			}
			else
			{
				timerLabel.enabled	= false;
				icon.SetActive( false );
			}
		}
	}
}
