/*
 * Defines the printable report elements, all derived from DocString. Each Paint keeps a running
 * bottom edge in the protected top field and compares it with Margins.Bottom. On overflow, top is
 * reset to Margins.Y, hasMorePages is set, and Paint returns without drawing, leaving the
 * collection to retry the element on a new page. Several subclasses narrow paintData.Margins
 * before calling the base Paint, so the text lands in an inset area while frame lines are drawn at
 * the outer edges. DocSeparator carries no drawing of its own and serves only as a page-break
 * marker.
 */
namespace ZalmeLin.ReportManagement
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
    using System.Windows.Forms;
	using System.Drawing.Printing;
	using ZalmeLin.OrderManagement;

	#region PrintableCollection
	public partial class DocString : IPrintable
	{
		private string text = "";
		/// <summary>
		/// Text defaults to the system menu font; Measure wraps text to the margin width.
		/// </summary>
		private Font font = System.Windows.Forms.SystemInformation.MenuFont;
		protected int top = 0;
		protected bool hasMorePages = false;
		/// <summary>
		/// Shared with subclasses, so TextColor also colours the second column and the multi-column
		/// text.
		/// </summary>
		protected SolidBrush brush = new System.Drawing.SolidBrush(Color.Black);
		protected SizeF sizeF;
		protected StringFormat format = new StringFormat();
		protected Rectangle rect;

		public DocString()
		{
		}
		public DocString(string text)
		{
			this.text = text;
		}
		public virtual SizeF Measure(PaintData paintData)
		{
			SizeF sizeF = paintData.Graphics.MeasureString(text, font,
				paintData.Margins.Width);
			return sizeF;
		}
		public bool HasMorePages
		{
			set { hasMorePages = value; }
			get { return hasMorePages; }
		}
		public int Top
		{
			get { return top; }
		}
		#region Properties

		public string Text
		{
			set { text = value; }
			get { return text; }
		}

		public Font Font
		{
			set { font = value; }
			get { return font; }
		}

		public Color TextColor
		{
			set { brush.Color = value; }
			get { return brush.Color; }
		}
		public StringAlignment StringAlignment
		{
			set { format.Alignment = value; }
			get { return format.Alignment; }
		}
		#endregion
	}

	/// <summary>
	/// Draws a coloured band the height of the wrapped text behind the caption.
	/// </summary>
	public class DocCaption : DocString
	{
		private SolidBrush brBack = new SolidBrush(SystemColors.ActiveCaption);

		public DocCaption()
		{
		}
		public DocCaption(string text, Color backColor)
			: base(text)
		{
			brBack.Color = backColor;
		}

		public Color BackColor
		{
			set { brBack.Color = value; }
			get { return brBack.Color; }
		}
		public override void Paint(PaintData paintData)
		{
			if (hasMorePages)
				return;

			Graphics gr = paintData.Graphics;
			SizeF sizeF = gr.MeasureString(Text, this.Font, paintData.Margins.Width);
			Rectangle rect = new Rectangle(paintData.Margins.X, paintData.Top,
				paintData.Margins.Width, (int)sizeF.Height);
			paintData.Graphics.FillRectangle(brBack, rect);
			base.Paint(paintData);
		}
	}

	/// <summary>
	/// Draws Text through the base Paint and Text2 in the right half of the margins.
	/// </summary>
	public class DocDualString : DocString
	{
		private string text2 = "";

		public DocDualString()
		{
		}
		public DocDualString(string text1, string text2)
			: base(text1)
		{
			this.text2 = text2;
		}

		public string Text2
		{
			get { return text2; }
			set { text2 = value; }
		}

		public override void Paint(PaintData paintData)
		{
			if (HasMorePages)
				return;

			base.Paint(paintData);

			if (HasMorePages)
				return;
			// The height comes from the inherited sizeF field, not from a fresh measurement.
			Rectangle rect = new Rectangle(paintData.Margins.X + paintData.Margins.Width / 2, paintData.Top,
			paintData.Margins.Width / 2, (int)sizeF.Height);
			paintData.Graphics.DrawString(text2, this.Font, brush, rect, format);
		}
	}

	/// <summary>
	/// Indented two-column row framed by vertical lines, with an optional closing line beneath it.
	/// </summary>
	public class DocGroupBody : DocDualString
	{
		private Pen penLine = new Pen(SystemColors.ControlDark);
		private bool endLine = false;

		public DocGroupBody(string text1, string text2)
			: base(text1, text2)
		{
		}

		public DocGroupBody()
			: base()
		{
		}

		public override void Paint(PaintData paintData)
		{
			if (HasMorePages)
				return;

			SizeF sizeF = this.Measure(paintData);
			// top grows from its own previous value, not from paintData.Top.
			top += (int)sizeF.Height;
			if (top > paintData.Margins.Bottom)
			{
				top = paintData.Margins.Y;
				hasMorePages = true;
				return;
			}
			// The text is inset by 10 on each side; the frame lines below are drawn back at X - 10
			// and Right + 10, the original edges.
			paintData.Margins = new Rectangle(paintData.Margins.X + 10, paintData.Margins.Y,
				paintData.Margins.Width - 20, paintData.Margins.Height);

			base.Paint(paintData);

			if (HasMorePages)
				return;

			paintData.Graphics.DrawLine(penLine, paintData.Margins.X - 10, paintData.Top,
				paintData.Margins.X - 10, this.Top);
			paintData.Graphics.DrawLine(penLine, paintData.Margins.Right + 10, paintData.Top,
				paintData.Margins.Right + 10, this.Top);
			// EndLine closes the group with a horizontal line at this element's Top.
			if (endLine)
			{
				paintData.Graphics.DrawLine(penLine, paintData.Margins.X - 10, Top,
					paintData.Margins.Right + 10, this.Top);
			}
		}
		public Color LineColor
		{
			set { penLine.Color = value; }
			get { return penLine.Color; }
		}

		public bool EndLine
		{
			set { endLine = value; }
			get { return endLine; }
		}
	}

	/// <summary>
	/// Draws a group heading as a frame top: a horizontal line at mid-height with its text set into
	/// a gap.
	/// </summary>
	public class DocGroupCaption : DocString
	{
		private Pen penLine = new Pen(SystemColors.ControlDark);
		private int marginsInflate = 0;

		public DocGroupCaption(string text) : base(text)
		{
		}
	
		public Color LineColor
		{
			set { penLine.Color = value; }
			get { return penLine.Color; }
		}


		public override void Paint(PaintData paintData)
		{
			if (HasMorePages)
				return;

			paintData.Margins = new Rectangle(paintData.Margins.X + marginsInflate, paintData.Margins.Y,
				paintData.Margins.Width - marginsInflate*2, paintData.Margins.Height);

			SizeF sizeF = this.Measure(paintData);
			top += (int)sizeF.Height;
			if (top > paintData.Margins.Bottom)
			{
				top = paintData.Margins.Y;
				hasMorePages = true;
				return;
			}
			Rectangle rectBackground = new Rectangle(paintData.Margins.X, paintData.Top,
				paintData.Margins.Width, (int)sizeF.Height);
			// For example, with Top 200 and a text height of 20, the line runs at y = 210 and the
			// side lines drop from 210 to 220.
			paintData.Graphics.DrawLine(penLine, (float)paintData.Margins.X,
				paintData.Top + sizeF.Height/2, (float)(paintData.Margins.X + paintData.Margins.Width),
				paintData.Top + sizeF.Height/2);
			paintData.Graphics.DrawLine(penLine, (float)paintData.Margins.X, paintData.Top + sizeF.Height/2,
				(float)paintData.Margins.X, rectBackground.Bottom);
			paintData.Graphics.DrawLine(penLine, (float)paintData.Margins.Right, paintData.Top + sizeF.Height/2,
				(float)paintData.Margins.Right, rectBackground.Bottom);
			
            // With an inflate set, extra vertical lines mark the outer edges from before the
            // inset.
            if (marginsInflate != 0)
			{
				paintData.Graphics.DrawLine(penLine, paintData.Margins.X - marginsInflate, paintData.Top,
					paintData.Margins.X - marginsInflate, rectBackground.Bottom);
				paintData.Graphics.DrawLine(penLine, paintData.Margins.Right + marginsInflate, paintData.Top,
					paintData.Margins.Right + marginsInflate, rectBackground.Bottom);
			}
			// The text starts 20 in from the left frame line, and a white box the width of the
			// text hides the horizontal line behind it.
			paintData.Margins = new Rectangle(paintData.Margins.X + 20, paintData.Margins.Y,
				paintData.Margins.Width, paintData.Margins.Height);
			paintData.Graphics.FillRectangle(Brushes.White, paintData.Margins.X, paintData.Top,
				sizeF.Width, paintData.Margins.Height);

			format.LineAlignment = StringAlignment.Near;

			if (HasMorePages)
				return;

			base.Paint(paintData);
		}
			
		public int MarginsInflate
		{
			set { marginsInflate = value; }
			get { return marginsInflate; }
		}
	}

	public class DocMultiString : DocString
	{
		/// <summary>
		/// rects always has one entry per column, because both constructors and the Columns setter
		/// size it together.
		/// </summary>
		private string[] columns;
		private RectangleF[] rects;
		private Pen penLine;
		public DocMultiString()
		{
			columns = new string[] {};
			rects = new RectangleF[] {};
			penLine = new Pen(SystemColors.ControlDark);
		}
		public DocMultiString(string[] columns)
		{
			this.columns = new string[] {};
			rects = new RectangleF[] {};
			penLine = new Pen(SystemColors.ControlDark);
			this.columns = columns;
			rects = new RectangleF[columns.Length];
		}

		public string[] Columns
		{
			set { columns = value; rects = new RectangleF[columns.Length]; }
			get { return columns; }
		}

		/// <summary>
		/// Lays the columns out side by side in equal widths at paintData.Top; the row is as high
		/// as its highest column.
		/// </summary>
		public override SizeF Measure(PaintData paintData)
		{
			// For example, a width of 600 with 3 columns gives 200 each, at X, X + 200 and X +
			// 400. Measure also fills rects, and Paint relies on that. With no columns, no
			// rectangle is filled and the height is 0.
			float width = (float)paintData.Margins.Width / columns.Length;
			float height = 0;
			for (int i = 0; i < columns.Length; i++)
			{
				height = System.Math.Max(height, paintData.Graphics.MeasureString(columns[i], Font, (int)width).Height);
			}
			for (int i = 0; i < columns.Length; i++)
			{
				rects[i] = new RectangleF(paintData.Margins.X + i * width, paintData.Top, width, height);
			}
			return new SizeF(paintData.Margins.Width, height);
		}

		public override void Paint(PaintData paintData)
		{
			if (HasMorePages)
				return;

			// The row starts at paintData.Top. For example, Top 100 and height 18 give top = 118;
			// if Margins.Bottom were 110, the row would be deferred.
			this.top = paintData.Top;
			Graphics gr = paintData.Graphics;

			SizeF sizeF = Measure(paintData);
			top += (int)sizeF.Height;
			if (top > paintData.Margins.Bottom)
			{
				top = paintData.Margins.Y;
				hasMorePages = true;
				return;
			}

			// A measure-only pass still moves top down but draws nothing.
			if (paintData.MeasureOnly)
				return;

			for (int i = 0; i < columns.Length; i++)
			{
				// Each cell's text area is narrowed by 6, leaving a gap before the next column.
				RectangleF newRect = new RectangleF(rects[i].X, rects[i].Y,
				rects[i].Width - 6, rects[i].Height);
				gr.DrawString(columns[i], Font, brush, newRect, format);
				paintData.Graphics.DrawLine(penLine, paintData.Margins.X - 10, paintData.Top,
						paintData.Margins.X - 10, this.Top);
				paintData.Graphics.DrawLine(penLine, paintData.Margins.Right + 10, paintData.Top,
					paintData.Margins.Right + 10, this.Top);
			}
			
		}
	}

	/// <summary>
	/// Group-body framing for multi-column rows: the margins are inset by MarginsInflate and then
	/// by 10 on each side before the base draws the columns.
	/// </summary>
	public class DocMultistringGroupBody : DocMultiString
	{
		private bool endLine = false;
		/// <summary>
		/// This pen is separate from the base's private pen, so LineColor here colours only the
		/// lines drawn in this class.
		/// </summary>
		private Pen penLine = new Pen(SystemColors.ControlDark);
		private int marginsInflate = 0;

		public DocMultistringGroupBody()
			: base()
		{
		}

		public DocMultistringGroupBody(string[] columns) : base(columns)
		{
		}

		public override void Paint(PaintData paintData)
		{
			if (HasMorePages)
				return;

			paintData.Margins = new Rectangle(paintData.Margins.X + marginsInflate, paintData.Margins.Y,
				paintData.Margins.Width - marginsInflate*2, paintData.Margins.Height);

			SizeF sizeF = this.Measure(paintData);
			top += (int)sizeF.Height;
			if (top > paintData.Margins.Bottom)
			{
				top = paintData.Margins.Y;
				hasMorePages = true;
				return;
			}
			paintData.Margins = new Rectangle(paintData.Margins.X + 10, paintData.Margins.Y,
				paintData.Margins.Width - 20, paintData.Margins.Height);

			base.Paint(paintData);

			if (HasMorePages)
				return;
			if (marginsInflate != 0)
			{
				paintData.Graphics.DrawLine(penLine, paintData.Margins.X - marginsInflate, paintData.Top,
					paintData.Margins.X - marginsInflate, this.Top);
				paintData.Graphics.DrawLine(penLine, paintData.Margins.Right + marginsInflate, paintData.Top,
					paintData.Margins.Right + marginsInflate, this.Top);
			}
			if (endLine)
			{
				paintData.Graphics.DrawLine(penLine, paintData.Margins.X - 10, Top,
					paintData.Margins.Right + 10, this.Top);
			}
		}

		public Color LineColor
		{
			set { penLine.Color = value; }
			get { return penLine.Color; }
		}
		public bool EndLine
		{
			set { endLine = value; }
			get { return endLine; }
		}
		public int MarginsInflate
		{
			set { marginsInflate = value; }
			get { return marginsInflate; }
		}
	}

	/// <summary>
	/// PrintableCollection.PrintNext recognises this type and forces a new page after it.
	/// </summary>
	public class DocSeparator : DocString
	{
		public DocSeparator()
		{
		}
	}

	#endregion
}
