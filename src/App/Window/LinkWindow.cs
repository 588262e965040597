/*
 * A panel whose shown state is open. Open shows it and runs onOpen at once, and Close only hides
 * it.
 */
using UnityEngine;

namespace App.Window
{
	public class LinkWindow : Core.Singleton< LinkWindow >
	{
		[SerializeField]
		private GameObject	panel;
		
		public bool open	{ get { return panel.activeSelf; } }
		
		public void Open( System.Action onOpen )
		{
			panel.SetActive( true );
			onOpen();
		}
		
		public void Close()
		{
			panel.SetActive( false );
		}
	}
}
