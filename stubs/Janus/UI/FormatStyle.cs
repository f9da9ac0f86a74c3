// Stand-in for the Janus.Windows.UI format style objects (commercial library, not available):
// visual settings the designer code stores; the stand-in controls read the colours they can show.
using System;
using System.Drawing;

namespace Janus.Windows.UI
{
	public class FormatStyle
	{
		private int alpha;

		public int Alpha
		{
			get { return alpha; }
			set { alpha = value; }
		}

		private AlphaMode backColorAlphaMode;

		public AlphaMode BackColorAlphaMode
		{
			get { return backColorAlphaMode; }
			set { backColorAlphaMode = value; }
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

		private TriState fontUnderline;

		public TriState FontUnderline
		{
			get { return fontUnderline; }
			set { fontUnderline = value; }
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

		private Color backColor = Color.Empty;

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		private Color backColorGradient = Color.Empty;

		public Color BackColorGradient
		{
			get { return backColorGradient; }
			set { backColorGradient = value; }
		}

		private Image backgroundImage;

		public Image BackgroundImage
		{
			get { return backgroundImage; }
			set { backgroundImage = value; }
		}

		private BackgroundImageDrawMode backgroundImageDrawMode;

		public BackgroundImageDrawMode BackgroundImageDrawMode
		{
			get { return backgroundImageDrawMode; }
			set { backgroundImageDrawMode = value; }
		}

		private Color foreColor = Color.Empty;

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}
	}

	public class StateStyles
	{
		private readonly FormatStyle formatStyle = new FormatStyle();

		public FormatStyle FormatStyle
		{
			get { return formatStyle; }
		}

		private readonly FormatStyle hotFormatStyle = new FormatStyle();

		public FormatStyle HotFormatStyle
		{
			get { return hotFormatStyle; }
		}

		private readonly FormatStyle pressedFormatStyle = new FormatStyle();

		public FormatStyle PressedFormatStyle
		{
			get { return pressedFormatStyle; }
		}

		private readonly FormatStyle selectedFormatStyle = new FormatStyle();

		public FormatStyle SelectedFormatStyle
		{
			get { return selectedFormatStyle; }
		}

		private readonly FormatStyle disabledFormatStyle = new FormatStyle();

		public FormatStyle DisabledFormatStyle
		{
			get { return disabledFormatStyle; }
		}
	}
}
