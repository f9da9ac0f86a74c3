// Stand-in for Janus.Windows.GridEX.GridEXPrintDocument (commercial library, not available): prints
// the grid's rows and visible columns page by page under the page header texts and over the page
// footer texts; with FitColumns set to SizingColumns the columns are scaled to the page width.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public class GridEXPrintDocument : PrintDocument
	{
		private GridEX gridEX;
		private FitColumnsMode fitColumns = FitColumnsMode.NoFit;
		private string pageHeaderLeft = "";
		private string pageHeaderRight = "";
		private string pageFooterLeft = "";
		private string pageFooterRight = "";
		private int nextRow;

		#region Properties

		public GridEX GridEX
		{
			get { return gridEX; }
			set { gridEX = value; }
		}

		public FitColumnsMode FitColumns
		{
			get { return fitColumns; }
			set { fitColumns = value; }
		}

		public string PageHeaderLeft
		{
			get { return pageHeaderLeft; }
			set { pageHeaderLeft = value; }
		}

		public string PageHeaderRight
		{
			get { return pageHeaderRight; }
			set { pageHeaderRight = value; }
		}

		public string PageFooterLeft
		{
			get { return pageFooterLeft; }
			set { pageFooterLeft = value; }
		}

		public string PageFooterRight
		{
			get { return pageFooterRight; }
			set { pageFooterRight = value; }
		}

		#endregion

		#region Printing

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			nextRow = 0;
			base.OnBeginPrint(e);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			Graphics g = e.Graphics;
			Rectangle bounds = e.MarginBounds;
			Font font = gridEX != null ? gridEX.Font : Control.DefaultFont;
			int top = bounds.Top + DrawTexts(g, font, pageHeaderLeft, pageHeaderRight, bounds, bounds.Top, false);
			int bottom = bounds.Bottom - DrawTexts(g, font, pageFooterLeft, pageFooterRight, bounds, bounds.Bottom, true);
			e.HasMorePages = false;
			if (gridEX == null)
			{
				return;
			}

			ArrayList columns = new ArrayList();
			int totalWidth = 0;
			foreach (GridEXColumn column in gridEX.RootTable.Columns)
			{
				if (column.Visible)
				{
					columns.Add(column);
					totalWidth += Math.Max(column.Width, 20);
				}
			}
			float scale = fitColumns == FitColumnsMode.SizingColumns && totalWidth > 0 ? (float)bounds.Width / totalWidth : 1f;
			int lineHeight = (int)Math.Ceiling(font.GetHeight(g)) + 4;
			using (Font boldFont = new Font(font, FontStyle.Bold))
			{
				int y = top + 4;
				DrawRow(g, boldFont, columns, scale, bounds.Left, y, lineHeight, null);
				y += lineHeight;
				g.DrawLine(Pens.Black, bounds.Left, y, bounds.Right, y);
				while (nextRow < gridEX.RowCount)
				{
					if (y + lineHeight > bottom)
					{
						e.HasMorePages = true;
						return;
					}
					// Rows print as plain black text, and the grid's row styles and format
					// conditions are not applied in this stub, unlike Janus, which prints the grid
					// with its formatting.
					DrawRow(g, font, columns, scale, bounds.Left, y, lineHeight, gridEX.GetRow(nextRow).DataRow);
					y += lineHeight;
					nextRow++;
				}
			}
		}

		/// <summary>Draws the left and right texts at the top or bottom edge and gives their height.</summary>
		private int DrawTexts(Graphics g, Font font, string left, string right, Rectangle bounds, int edge, bool bottom)
		{
			SizeF leftSize = g.MeasureString(left == null ? "" : left, font, bounds.Width);
			SizeF rightSize = g.MeasureString(right == null ? "" : right, font, bounds.Width);
			int height = (int)Math.Ceiling(Math.Max(leftSize.Height, rightSize.Height));
			if ((left == null || left.Length == 0) && (right == null || right.Length == 0))
			{
				return 0;
			}
			RectangleF area = new RectangleF(bounds.Left, bottom ? edge - height : edge, bounds.Width, height);
			using (StringFormat format = new StringFormat())
			{
				g.DrawString(left, font, Brushes.Black, area, format);
				format.Alignment = StringAlignment.Far;
				g.DrawString(right, font, Brushes.Black, area, format);
			}
			return height;
		}

		/// <summary>Draws the column captions (item null) or the formatted values of one row.</summary>
		private void DrawRow(Graphics g, Font font, ArrayList columns, float scale, int left, int y, int lineHeight, object item)
		{
			float x = left;
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				format.Trimming = StringTrimming.EllipsisCharacter;
				foreach (GridEXColumn column in columns)
				{
					float width = Math.Max(column.Width, 20) * scale;
					string text;
					if (item == null)
					{
						text = column.Caption;
					}
					else
					{
						object value = gridEX.GetValue(item, column);
						text = FormatValue(value, column.FormatString);
					}
					g.DrawString(text, font, Brushes.Black, new RectangleF(x + 2, y + 2, width - 4, lineHeight - 2), format);
					x += width;
				}
			}
		}

		private static string FormatValue(object value, string formatString)
		{
			if (value == null || value == DBNull.Value || value is byte[])
			{
				return "";
			}
			IFormattable formattable = value as IFormattable;
			if (formattable != null && formatString != null && formatString.Length > 0)
			{
				return formattable.ToString(formatString, null);
			}
			return value.ToString();
		}

		#endregion
	}
}
