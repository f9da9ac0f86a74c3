/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: the header or footer of a print page, its font kept.
 */
using System.Drawing;

namespace QWhale.Editor
{
	public class EditPageHeader
	{
		private Font font;

		public Font Font
		{
			get { return font; }
			set { font = value; }
		}
	}
}
