// Stand-in for the style objects of Janus.Windows.GridEX (commercial library, not available):
// the grid shows the colours and bold setting of its row, header, selection and condition styles.
using System;
using System.Drawing;

namespace Janus.Windows.GridEX
{
	public class GridEXFormatStyle
	{
		private Appearance appearance;

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value; }
		}

		private Color backColor = Color.Empty;

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		private Color foreColor = Color.Empty;

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}

		private string fontName;

		public string FontName
		{
			get { return fontName; }
			set { fontName = value; }
		}

		private float fontSize;

		public float FontSize
		{
			get { return fontSize; }
			set { fontSize = value; }
		}

		private TriState fontBold;

		public TriState FontBold
		{
			get { return fontBold; }
			set { fontBold = value; }
		}
	}

	public class GridEXControlStyle
	{
		private ButtonAppearance buttonAppearance;

		public ButtonAppearance ButtonAppearance
		{
			get { return buttonAppearance; }
			set { buttonAppearance = value; }
		}
	}
}
