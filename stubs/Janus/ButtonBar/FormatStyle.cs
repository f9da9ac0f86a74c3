// Stand-in for the format style of Janus.Windows.ButtonBar (commercial library, not available):
// the bar paints with its colours.
using System;
using System.Drawing;

namespace Janus.Windows.ButtonBar
{
	public class FormatStyle
	{
		private Color backColor = Color.Empty;

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		/// <summary>
		/// The stub's bar reads only BackColor and ForeColor; Janus also paints with these
		/// gradients and fonts.
		/// </summary>
		private Color backColorGradient = Color.Empty;

		public Color BackColorGradient
		{
			get { return backColorGradient; }
			set { backColorGradient = value; }
		}

		private BackgroundGradientMode backgroundGradientMode;

		public BackgroundGradientMode BackgroundGradientMode
		{
			get { return backgroundGradientMode; }
			set { backgroundGradientMode = value; }
		}

		private Font font;

		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		private TriState fontBold;

		public TriState FontBold
		{
			get { return fontBold; }
			set { fontBold = value; }
		}

		private Color foreColor = Color.Empty;

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}
	}
}
