/*
 * A yes/no dialog whose window is the label's object. Set stores the text and both answers, Open
 * and Close show or hide that object, and a button runs its stored answer only while the object is
 * shown. Set must come before any press, since a press calls the stored delegate.
 */
using UnityEngine;

namespace App.Window
{
	public class MessageWindow : Core.Singleton< MessageWindow >
	{
		public enum Type
		{
			YesNo
		}
		
		[SerializeField]
		private UILabel			label;
		
		private System.Action	yes;
		
		private System.Action	no;
		
		public void Set( string message, Type type, System.Action yes, System.Action no )
		{
			label.text	= message;
			this.yes	= yes;
			this.no		= no;
		}
		
		public void Open()
		{
			label.gameObject.SetActive( true );
		}
		
		public void Close()
		{
			label.gameObject.SetActive( false );
		}
		
		public void Close( System.Action closed )
		{
			Close();
			closed();
		}
		
		/// <summary>
		/// The buttons act only while the window is shown.
		/// </summary>
		public void YesButton()
		{
			if( label.gameObject.activeSelf )
			{
				yes();
			}
		}
		
		public void NoButton()
		{
			if( label.gameObject.activeSelf )
			{
				no();
			}
		}
	}
}
