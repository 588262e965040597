/*
 * A StringLabelAttribute that passes its label text and tooltip to the base unchanged.
 */
namespace Core
{
	public class FloatAttribute: StringLabelAttribute 
	{
		public FloatAttribute( string text, string tooltip ) : base( text, tooltip ) {
		}
	}
}
