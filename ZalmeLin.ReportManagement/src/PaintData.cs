/*
 * Holds the drawing context handed to each printable element, and steps through a list of elements
 * one call at a time. PrintableCollection.PrintNext paints the element at its cursor, moves its
 * vertical position to that element's Top, and reports page breaks through HasMorePages.
 */
namespace ZalmeLin.ReportManagement
{
    using System;
	using System.Drawing;
    using System.Windows.Forms;
    using System.Collections;
	using System.Drawing.Printing;
	using ZalmeLin.OrderManagement;

	#region PreintableCollection

	public class PaintData
	{
		private Graphics graphics;
		private Rectangle margins;
		private int top;
		private bool measureOnly;

		public PaintData(Graphics graphics, Rectangle margins, int top, bool measureOnly)
		{
			this.graphics = graphics;
			this.margins = margins;
			this.top = top;
			this.measureOnly = measureOnly;
		}

		public Graphics Graphics
		{
			set { graphics = value; }
			get { return graphics; }
		}
		public Rectangle Margins
		{
			set { margins = value; }
			get { return margins; }
		}
		public int Top
		{
			set { top = value; }
			get { return top; }
		}
		public bool MeasureOnly
		{
			set { measureOnly = value; }
			get { return measureOnly; }
		}
	}

	public class PrintableCollection
	{
		private bool newPage;
		private ArrayList list = new ArrayList();
		/// <summary>
		/// position stays -1 until the first PrintNext sets it to the top margin; index is the next
		/// element to paint.
		/// </summary>
		private int position = -1, index = 0;
		private bool hasMorePages = false;

		public PrintableCollection()
		{
		}

		public int Count
		{
			get { return list.Count; }
		}

		public void Add(IPrintable printable)
		{
			list.Add(printable);
		}

		public void Cleaer()
		{
			list.Clear();
		}

		public int PrintNext(PaintData paintData)
		{
			if (position == -1)
				position = paintData.Margins.Y;

			// Past the end, the current index is returned and then incremented.
			if (index >= list.Count)
				return index++;
			IPrintable printable = (IPrintable)list[index];
			// A fresh PaintData per element means margin changes made inside Paint don't reach
			// this collection.
			printable.Paint(new PaintData(paintData.Graphics, paintData.Margins, position, false));
			// When the last element finishes, index rewinds to 0 and Count is returned, without
			// moving position.
			if (index == list.Count - 1 && !printable.HasMorePages)
			{
				hasMorePages = false;
				index = 0;
				return list.Count;
			}
			hasMorePages = printable.HasMorePages;
			// A DocSeparator always forces a page break.
			if (printable is DocSeparator)
			{
				hasMorePages = true;
				index++;
				return index;
			}
			if (!printable.HasMorePages)
			{
				position = printable.Top;
				index++;
				return index;
			}
			else
			{
				printable.HasMorePages = false;
				return index;
			}
		}
		public bool HasMorePages
		{
			set { hasMorePages = value; }
			get { return hasMorePages; }
		}

		public int Position
		{
			set { position = value; }
			get { return position; }
		}

		public bool NewPage
		{
			set { newPage = value; }
			get { return newPage; }
		}
		public IPrintable this[int index]
		{
			get { return (IPrintable)list[index]; }
		}
	}
	#endregion
}
