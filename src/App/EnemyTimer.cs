/*
 * Shows the time left before the active enemy escapes as mm:ss, clamped at 00:00, and plays a
 * countdown sound over the last five seconds.
 */
using UnityEngine;
using Core.Extend;
using App.Archive;

namespace App
{
	public class EnemyTimer : MonoBehaviour
	{
		[SerializeField]
		private UILabel		timerLabel;

		private int			beforeTime;
		
		private string text = "{0:D2}:{1:D2}";
		
		private void Update()
		{
			if( Enemy.Active && !Core.Singleton< Main >.Instance.pause )
			{
				timerLabel.enabled	= true;
				var remaining		= (int)( Enemy.EscapeTime - TimeManager.nowTime );
				timerLabel.text		= remaining < 0 ? string.Format( text, 0, 0 ) : string.Format (text, remaining/60, remaining%60);
				// beforeTime lets the sound play once per whole second from 5 down to 0; it starts
				// at 0, so a timer first read at 0 plays no sound.
				if ((0 <= remaining) && (remaining <= 5) && (remaining != beforeTime))
				{
					Core.Singleton< AudioManager >.Instance.se.EnemyCountdown();
					beforeTime	= remaining;
				}
			}
			else
			{
				timerLabel.enabled	= false;
			}
		}
	}
}
