/*
 * Drives the status icon each frame. While an enemy is active and neither the advent nor the
 * level-up effect is showing, it shows that enemy's app sprite. Otherwise, unless the advent
 * effect is showing, it turns the lottery count into a mood animation, and a mood change plays a
 * sound and lights one of three mood objects. A final check hides the sprite and mood whenever the
 * album screen exists and is active.
 */
using UnityEngine;
using App.Archive;
using App.Data;
using Core;

namespace App
{
	public class Status : MonoBehaviour
	{
		[SerializeField]
		private UISprite		app;
		
		[SerializeField]
		private Animator		mood;
		
		[SerializeField]
		private string			appNew;
		
		[SerializeField]
		private string			appPrefix;
		
		[SerializeField]
		private string			rareAppSuffix;
		
		[SerializeField]
		private GameObject		adventEffect;

		[SerializeField]
		private GameObject		moodWeak;
		
		[SerializeField]
		private GameObject		moodMedium;
		
		[SerializeField]
		private GameObject		moodStrong;
		
		[SerializeField]
		private GameObject		levelUpEffect;
		
		private string			moodPlayMode = string.Empty;
		
		private string			beforeMoodPlayMode = string.Empty;
		
        private void Update()
        {
			if( Enemy.Active && !adventEffect.activeSelf && !levelUpEffect.activeSelf )
			{
				var enemy		= Core.Singleton< DataManager >.Instance.enemyData.EnemyList.Find( a => a.Id == Enemy.Id );
                var captureNum	= Enemy.GetCaptureNum( enemy.Id );
				
                // An enemy with no captures shows appNew; otherwise it shows appPrefix plus its
                // level, e.g. level 3 gives appPrefix followed by "3".
                app.spriteName	= ( captureNum == 0 ) ? appNew : ( appPrefix + enemy.Level.ToString() );
				mood.Play( "Empty" );
				MoodChangeDisable();
			}
			else if(!adventEffect.activeSelf)
			{
				app.spriteName	= string.Empty;
				var num		= Enemy.LotteryNum;
				// Lottery count to mood: 0 or less is Empty, 1 is weak, 2 or 3 is medium, and 4 or
				// more is strong.
				moodPlayMode	= ( num <= 0 ) ? "Empty" : ( num <= 1 ) ? "status_mood_weak" : ( num <= 3 ) ? "status_mood_medium" : "status_mood_strong";
				mood.Play( moodPlayMode );
				if( moodPlayMode != beforeMoodPlayMode )
				{
					// beforeMoodPlayMode is empty only until the first pass, so the first mood
					// sets a silent baseline; a change to Empty is also silent and leaves the lit
					// mood objects as they were.
					if( ( moodPlayMode != "Empty" ) && ( beforeMoodPlayMode != string.Empty ) )
					{
						Core.Singleton< AudioManager >.Instance.se.EnemyStatus();
						MoodChangeEnable();
					}
						beforeMoodPlayMode = moodPlayMode;
				}
			}
			else
			{
				app.spriteName	= string.Empty;
				mood.Play( "Empty" );
				MoodChangeDisable();
			}
			
            // This runs after the branches above, so an open album overrides whatever they set
            // this frame.
            if( Core.Singleton< AlbumController >.Instance != null )
            {
                if( Core.Singleton< AlbumController >.Instance.gameObject.activeSelf )
                {
                    app.enabled     =   false;
                    mood.gameObject.SetActive( false );
					MoodChangeDisable();
                }
                else
                {
                    app.enabled     =   true;
                    mood.gameObject.SetActive( true );
                }
            }
            else
            {
                app.enabled     =   true;
                mood.gameObject.SetActive( true );
            }
        }
		
		/// <summary>
		/// Lights only the object for the current mood; Empty or any other value changes nothing.
		/// </summary>
		private void MoodChangeEnable()
		{
			switch(moodPlayMode)
			{
				case "status_mood_weak": moodWeak.SetActive(true); moodMedium.SetActive(false); moodStrong.SetActive(false); break;
				case "status_mood_medium": moodWeak.SetActive(false); moodMedium.SetActive(true); moodStrong.SetActive(false); break;
				case "status_mood_strong": moodWeak.SetActive(false); moodMedium.SetActive(false); moodStrong.SetActive(true); break;
			}
		}
		
		private void MoodChangeDisable()
		{
			moodWeak.SetActive(false); moodMedium.SetActive(false); moodStrong.SetActive(false);
		}
	}
}
