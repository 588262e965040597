/*
 * Unity property attribute that builds one GUIContent label from given text and tooltip.
 */
using UnityEngine;

namespace Core
{
	public class StringLabelAttribute: PropertyAttribute 
	{
		public GUIContent label;

		public StringLabelAttribute( string text, string tooltip ) {
			label = new GUIContent( text, tooltip );
		}
	}
}
