/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: the gutter settings, kept.
 */
using System.Drawing;

namespace QWhale.Editor
{
	public class EditGutter
	{
		private StringAlignment lineNumbersAlignment;
		private GutterOptions options;
		private bool visible = true;

		public StringAlignment LineNumbersAlignment
		{
			get { return lineNumbersAlignment; }
			set { lineNumbersAlignment = value; }
		}

		public GutterOptions Options
		{
			get { return options; }
			set { options = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}
	}
}
