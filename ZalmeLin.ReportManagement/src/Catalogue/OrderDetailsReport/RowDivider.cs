namespace ZalmeLin.ReportManagement.Catalogue.OrderDetailsReport
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using ZalmeLin.ReportManagement;


	/// <summary>
	/// Printable divider line between report rows.
	/// </summary>
	public class RowDivider : DocString
	{
		private Pen pen;

		/// <summary>
		/// Creates an instance of the divider with the given dash style, color and thickness.
		/// </summary>
		public RowDivider(DashStyle rowDashStyle, Color penColor, int rowThickness)
		{
			this.pen = new Pen(penColor, rowThickness);
			this.pen.DashStyle = rowDashStyle;
			sizeF = new SizeF(0, 0);
			rect = new Rectangle(0, 0, 0, 0);
		}

		/// <summary>
		/// Determines the printing size of the divider.
		/// </summary>
		public override System.Drawing.SizeF Measure(ZalmeLin.ReportManagement.PaintData paintData)
		{
			return new SizeF(0, 100);
		}

		/// <summary>
		/// Draws the divider line across the margins in the middle of its printing size.
		/// </summary>
		public override void Paint(ZalmeLin.ReportManagement.PaintData paintData)
		{
			base.Paint(paintData);
			if (hasMorePages || paintData.MeasureOnly)
				return;

			int y = (paintData.Top + top) / 2;
			paintData.Graphics.DrawLine(pen, paintData.Margins.X, y, paintData.Margins.Right, y);
		}
	}
}
