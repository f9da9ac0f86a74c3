// Stand-in for Janus.Windows.GridEX.EditControls.EditBox and MaskedEditBox (commercial library, not
// available): text boxes with the Janus border, alignment and style settings.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
	public class EditBox : TextBox
	{
		private TextAlignment textAlignment = TextAlignment.Near;

		public new BorderStyle BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle; }
			set { base.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public TextAlignment TextAlignment
		{
			get { return textAlignment; }
			set
			{
				textAlignment = value;
				TextAlign = EditControlUtils.ToHorizontalAlignment(value);
			}
		}

		private bool autoScroll;

		public bool AutoScroll
		{
			get { return autoScroll; }
			set { autoScroll = value; }
		}

		private Size autoScrollMargin;

		public Size AutoScrollMargin
		{
			get { return autoScrollMargin; }
			set { autoScrollMargin = value; }
		}

		private Size autoScrollMinSize;

		public Size AutoScrollMinSize
		{
			get { return autoScrollMinSize; }
			set { autoScrollMinSize = value; }
		}

		private Point autoScrollPosition;

		public Point AutoScrollPosition
		{
			get { return autoScrollPosition; }
			set { autoScrollPosition = value; }
		}

		private Font buttonFont;

		public Font ButtonFont
		{
			get { return buttonFont; }
			set { buttonFont = value; }
		}

		private ControlThemedAreas controlThemedAreas;

		public ControlThemedAreas ControlThemedAreas
		{
			get { return controlThemedAreas; }
			set { controlThemedAreas = value; }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}
	}

	public class MaskedEditBox : MaskedTextBox
	{
	}

	internal class EditControlUtils
	{
		private EditControlUtils()
		{
		}

		internal static HorizontalAlignment ToHorizontalAlignment(TextAlignment alignment)
		{
			switch (alignment)
			{
				case TextAlignment.Center:
					return HorizontalAlignment.Center;
				case TextAlignment.Far:
					return HorizontalAlignment.Right;
				default:
					return HorizontalAlignment.Left;
			}
		}
	}
}
