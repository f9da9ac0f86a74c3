/*
 * Renders a button face into a new bitmap. The Background image is stretched over the whole
 * rectangle, then Text is drawn centred twice: first in SecondaryTextColor, then in
 * PrimaryTextColor one pixel up and left, so the secondary colour shows as a shadow. The size is
 * the text's measured size on the supplied Graphics plus Padding, unless PrefferedSize is set.
 * GenerateFocused draws the same face and adds a focus outline; settings are read at generation
 * time, and the caller owns the returned bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Components.LookAndFeel
{
	public class ButtonImageGenerator
	{
		public ButtonImageGenerator()
		{
		}

		private Insets padding = new Insets(6, 3, 6, 3);
		private string text = string.Empty;
		private Size prefferedSize = Size.Empty;
		Font font = new Font("Tahoma", 8);
		private Color primaryTextColor = Color.White;
		private Color secondaryTextColor = Color.Black;
		private Image background = null;
		/// <summary>
		/// Offset in pixels between the shadow text and the primary text.
		/// </summary>
		private readonly int shadowSpace = 1; 

		public string Text{
			get{
				return text;
			}
			set{
				text = value;
			}
		}

		public Font Font {
			get{
				return font;
			}
			set{
				font = value;
			}
		}

		public Color PrimaryTextColor {
			get{	
				return primaryTextColor;
			}
			set{
				primaryTextColor = value;
			}
		}

		public Color SecondaryTextColor {
			get{	
				return secondaryTextColor;
			}
			set{
				secondaryTextColor = value;
			}
		}
		public Image Background {
			get{
				return background;
			}
			set{
				background = value;
			}
		}
		public Insets Padding{
			get{	
				return padding;
			}
			set{
				padding = value;
			}
		}

		/// <summary>
		/// controlGrapics is only used to measure the text; drawing goes to the bitmap's own
		/// Graphics. A null Background throws before anything is created.
		/// </summary>
		public Image Generate(Graphics controlGrapics){
			if (background == null) {
				throw new NullReferenceException("Cannot create with null background");
			}
			StringFormat  format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Center;

			format.FormatFlags = StringFormatFlags.NoClip;

			// A width limit of int.MaxValue measures the text on one line without wrapping.
			SizeF size = controlGrapics.MeasureString(text, font, int.MaxValue, format);
			Rectangle viewRectangle;
			if (prefferedSize.IsEmpty){
				// Fractions are truncated: a measured 40.6 by 13.2 gives 40 by 13 before
				// padding.Width and padding.Height are added.
				viewRectangle = new Rectangle(0, 0, (int)size.Width + padding.Width, (int)size.Height + padding.Height);
			} else{
				viewRectangle = new Rectangle(0,0,PrefferedSize.Width,PrefferedSize.Height);
			}
			
			Bitmap result = new Bitmap(viewRectangle.Width, viewRectangle.Height);
			Graphics controlPixelsGrapics = Graphics.FromImage(result);
			using (SolidBrush transparentBrush = new SolidBrush(Color.Transparent))
			using (SolidBrush secondaryBrush = new SolidBrush(secondaryTextColor))
			using (SolidBrush primaryBrush = new SolidBrush(primaryTextColor)) {
				controlPixelsGrapics.FillRectangle(transparentBrush, viewRectangle  );
				controlPixelsGrapics.DrawImage(background, viewRectangle);
				controlPixelsGrapics.DrawString(text, font, secondaryBrush, viewRectangle, format);
				// After the shadow is drawn, the rectangle moves to (-1,-1) so the primary text
				// lands up and left of it.
				viewRectangle.Offset(0 - shadowSpace, 0 - shadowSpace);
				controlPixelsGrapics.DrawString(text, font, primaryBrush, viewRectangle, format);
			}
			
			
			controlPixelsGrapics.Dispose();
			format.Dispose();

			return result;
		}

		/// <summary>
		/// Same rendering as Generate, followed by a focus outline.
		/// </summary>
		public Image GenerateFocused(Graphics controlGrapics){
			if (background == null) {
				throw new NullReferenceException("Cannot create with null background");
			}
			StringFormat  format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Center;

			format.FormatFlags = StringFormatFlags.NoClip;

			SizeF size = controlGrapics.MeasureString(text, font, int.MaxValue, format);
			Rectangle viewRectangle;
			if (prefferedSize.IsEmpty){
				viewRectangle = new Rectangle(0, 0, (int)size.Width + padding.Width, (int)size.Height + padding.Height);
			} else{
				viewRectangle = new Rectangle(0,0,PrefferedSize.Width,PrefferedSize.Height);
			}
			
			Bitmap result = new Bitmap(viewRectangle.Width, viewRectangle.Height);
			Graphics controlPixelsGrapics = Graphics.FromImage(result);
			using (SolidBrush transparentBrush = new SolidBrush(Color.Transparent))
			using (SolidBrush secondaryBrush = new SolidBrush(secondaryTextColor))
			using (SolidBrush primaryBrush = new SolidBrush(primaryTextColor)) {
				controlPixelsGrapics.FillRectangle(transparentBrush, viewRectangle  );
				controlPixelsGrapics.DrawImage(background, viewRectangle);
				controlPixelsGrapics.DrawString(text, font, secondaryBrush, viewRectangle, format);
				viewRectangle.Offset(0 - shadowSpace, 0 - shadowSpace);
				controlPixelsGrapics.DrawString(text, font, primaryBrush, viewRectangle, format);
			}
			// The rectangle is still shifted by the shadow step, so with an 80 by 20 PrefferedSize
			// it goes from (-1,-1,80,20) to (1,1,76,16), keeping the outline inside the bitmap.
			viewRectangle.Inflate(-2,-2);
			// The outline is drawn using the two text colours.
			ControlPaint.DrawFocusRectangle(controlPixelsGrapics, viewRectangle, primaryTextColor, secondaryTextColor);
			controlPixelsGrapics.Dispose();
			format.Dispose();

			return result;
		}

		/// <summary>
		/// Size.Empty, the default, means the size comes from the measured text; any other value
		/// fixes the bitmap size and Padding is ignored.
		/// </summary>
		public Size PrefferedSize{
			get {
				return prefferedSize;
			}
			set {
				prefferedSize = value;
			}
		}
	}
}
