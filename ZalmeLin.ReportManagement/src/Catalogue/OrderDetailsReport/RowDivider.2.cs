/*
 * Draws a horizontal divider line for a report body element that has blank text. The line sits 7
 * units above the element's top and extends past both margins by the indents value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using NLog;

namespace ZalmeLin.ReportManagement.Catalogue.OrderDetailsReport {

	public class RowDivider : DocGroupBody {
		private Pen penLine = new Pen(SystemColors.ControlDark);
		private int indents;

		/// <summary>
		/// The base is given single spaces for both strings, so the element itself draws no visible
		/// text.
		/// </summary>
		public RowDivider(DashStyle dashStyle, Color lineColor, int indents) : base(" ", " ") {
			penLine.Color = lineColor;
			penLine.DashStyle = dashStyle;
			this.indents = indents;
		}

		public override void Paint(PaintData paintData) {
			base.Paint(paintData);
			paintData.Graphics.DrawLine(penLine, 
				paintData.Margins.X - indents, 
				Top - 7, 
				paintData.Margins.Right + indents,
				Top - 7);
		}
	}
}
