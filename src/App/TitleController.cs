/*
 * Runs the title screen as a small state machine. The message stays up until messageWaitTime
 * passes, or until a click after messageSkipTime. When BootCount is 1 or less, the message shrinks
 * away and a gimmick prompt pops up, and its yes or no answer is stored in Setting. Later boots go
 * straight to game start. GameStart calls Main's start event once and then moves to None, so
 * Update does nothing after that.
 */
using UnityEngine;
using Core.Extend;
using App.Data;
using App.Archive;
using App.Window;

namespace App
{
	public class TitleController : ControllerBase< TitleController >
	{
		private enum Status
		{
			None,
			Message,
			Gimmick,
			GameStart
		}
		
		[Core.Float( "", "移動するまでの待機時間" ), SerializeField]
		private float messageWaitTime	= 2.5f;
		
		[Core.Float( "", "スキップ可能になる時間" ), SerializeField]
		private float messageSkipTime	= 0.5f;
		
		[SerializeField]
		private TextData		textData;
		
		[SerializeField]
		private GameObject		message;
		
		[SerializeField]
		private GameObject		gimmick;
		
		[SerializeField]
		private UILabel			messageLabel;

		[SerializeField]
		private UILabel			gimmickLabel;		

		[SerializeField]
		private UILabel			gimmickCheckLabel;
			
		private Status			status;
		
		private float 			messageTimer;
		
		private bool			windowAnime;

		private void Start()
		{
			status			= Status.Message;
			message.SetActive( true );
			gimmick.SetActive( false );
			
			messageTimer	= 0f;
			windowAnime		= false;
			SetText();
		}
		
		private void Update()
		{
			switch( status )
			{
				case Status.Message:
					// The message closes with a shrink tween, and the gimmick window opens only
					// after that tween has deactivated it, so the two tweens never run together.
					if( message.activeSelf )
					{
						messageTimer	+= Time.deltaTime;
						if( messageTimer > messageWaitTime )
						{
							// This is called on every frame after the wait, but CloseWindow
							// ignores the calls while its tween is still running.
							CloseMessage();
						}
					}
					else
					{
						OpenWindow( gimmick );
						status	= Status.Gimmick;
					}
					break;
					
				case Status.GameStart:
					Core.Singleton< Main >.Instance.GameStartEvent();
        			status = Status.None;
					break;
			}
		}
		
		/// <summary>
		/// Clicks before messageSkipTime (0.5 seconds by default) do nothing.
		/// </summary>
		private void OnClick()
		{
			if
			(
				status == Status.Message &&
				messageTimer > messageSkipTime
			)
			{
				CloseMessage();
			}
		}
		
		private void CloseMessage()
		{
			if( status == Status.Message )
			{
				// For example, a BootCount of 1 shows the gimmick prompt, while 2 skips straight
				// to GameStart.
				if( Setting.BootCount <= 1 )
				{
					CloseWindow( message );
				}
				else
				{
					status = Status.GameStart;
				}
			}
		}

		private void OpenWindow( GameObject go )
		{
			// windowAnime blocks a second tween while one is running, and the tween's finish
			// callback clears it.
			if( windowAnime == false )
			{
				windowAnime	= true;
				// The window grows from DisableScale (0.01) to full size over PopUpTime, which is
				// 0.2 seconds.
				go.transform.localScale = DisableScale;
				go.SetActive( true );
				
				var tween	= TweenScale.Begin( go, PopUpTime, Vector3.one );
				// Clearing drops any finish callback left from an earlier tween on the same object
				// before this one is added.
				tween.onFinished.Clear();
				tween.onFinished.Add( new EventDelegate(() => windowAnime = false ) );
			}
		}
		
		private void CloseWindow( GameObject go )
		{
			if( windowAnime == false )
			{
				windowAnime	= true;
				var tween	= TweenScale.Begin( go, PopUpTime, DisableScale );
				tween.onFinished.Clear();
				tween.onFinished.Add
				(
					new EventDelegate
					(() =>
					{
						go.SetActive( false );
						windowAnime	= false;
					})
				);
			}
		}
		
		private static readonly float	PopUpTime		= 0.2f;
		private static readonly Vector3	DisableScale	= new Vector3( 0.01f, 0.01f, 0.01f );
		
		private void SetText()
		{
			messageLabel.text		= textData.GetText( "Title_Message" );
			SetGimmickText();
			gimmickCheckLabel.text	= textData.GetText( "Title_Gimmick_Check" );
		}
		
		private void SetGimmickText()
		{
			gimmickLabel.text		= textData.GetText( "Title_Gimmick_Android" );
		}
		
		/// <summary>
		/// Acts only in the Gimmick state, so presses after a choice has been made are ignored.
		/// </summary>
		public void GimmickYesButton()
		{
			if( status == Status.Gimmick )
			{
				Setting.Gimmick	= true;
				status = Status.GameStart;
			}
		}
		
		public void GimmickNoButton()
		{
			if( status == Status.Gimmick )
			{
				Setting.Gimmick	= false;
				status = Status.GameStart;
			}
		}
	}
}
