namespace ZalmeLin.ReportManagement
{
	using System.Drawing;

	public partial class DocString
	{
		/// <summary>
		/// Draws the text at paintData.Top across the margins and moves Top below it; where the
		/// text doesn't fit on the page, sets HasMorePages and draws nothing.
		/// </summary>
		public virtual void Paint(PaintData paintData)
		{
			if (hasMorePages)
				return;

			sizeF = Measure(paintData);
			top = paintData.Top + (int)sizeF.Height;
			if (top > paintData.Margins.Bottom)
			{
				top = paintData.Margins.Y;
				hasMorePages = true;
				return;
			}
			rect = new Rectangle(paintData.Margins.X, paintData.Top, paintData.Margins.Width, (int)sizeF.Height);
			if (paintData.MeasureOnly)
				return;

			paintData.Graphics.DrawString(text, font, brush, rect, format);
		}
	}
}
