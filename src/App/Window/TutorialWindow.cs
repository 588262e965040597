/*
 * Shows page N as sprite tutorial_N and marks Tutorial.N in the save; with once, a page already
 * marked is not shown again, so Open(2, true) shows page 2 the first time only. A click hides the
 * panel.
 */
using UnityEngine;

namespace App.Window
{
	public class TutorialWindow : Core.Singleton< TutorialWindow >
	{
		[SerializeField]
		private UISprite	panel;
		
		public void Open( int page, bool once )
		{
			var key	= "Tutorial." + page;
			if( once && Archive.Prefs.GetBool( key ) )
			{
				return;
			}
			
			Archive.Prefs.SetBool( key, true );
			panel.spriteName	= "tutorial_" + page;
			panel.gameObject.SetActive( true );
		}
		
		private void OnClick()
		{
			panel.gameObject.SetActive( false );
		}
	}
}
