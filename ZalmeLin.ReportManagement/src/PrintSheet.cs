/*
 * Lays out the pages of a PrintDocument. Each PrintPage event draws a blue caption band, then a
 * header with the website on the left and the date and time on the right. It then asks the
 * PrintableCollection to print items until it signals an overflow, and finishes with a footer and
 * a blue frame. The header and footer strings are built once in the constructor, so the date and
 * time show when the sheet was created, not when it was printed. pageNumber carries over between
 * PrintPage calls and is reset to 1 after the last page, so the document can be printed again.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ReportManagement {
	/// <summary>
	/// Summary description for PrintSheet.
	/// </summary>
	public class PrintSheet {
		PrintableCollection printable = new PrintableCollection();

		PrintDocument document = new PrintDocument();
		Font font = SystemInformation.MenuFont;

		string webSite = "";
		string dateStr = "";
		string generateBy = "";
		string pageStr = "";
		string ofStr = "";

		StringFormat format = new StringFormat();

		int pageNumber = 1;
		bool measureOnly;

		string caption = "";

		bool newPage;

		public PrintSheet() {

			string dateLabel = ResourceMgr.GetRS(GetType(), "date");
			string timeLabel = ResourceMgr.GetRS(GetType(), "time");
			string webLabel = ResourceMgr.GetRS(GetType(), "website");

			DateTime dt = DateTime.Now;
			// The time is captured here, once per sheet.
			dateStr = String.Format("{0}  {1}     {2}  {3}", dateLabel, dt.ToShortDateString(),
				timeLabel, dt.ToLongTimeString());

			// The website line comes from the license domain; the WebSite setter can replace it
			// later.
			String domain = LicenseUtils.GetLicense().Domain;
			webSite = String.Format("{0} {1}", webLabel, domain);

			pageStr = ResourceMgr.GetRS(GetType(), "page");
			ofStr = ResourceMgr.GetRS(GetType(), "of");

			// The "generate_by" resource is used as a format string, with the product name filling
			// its placeholder.
			generateBy = String.Format(ResourceMgr.GetRS(GetType(), "generate_by"), ZalmeLin.Framework.FeatureSet.Features.DisplayProductName);

			// Vertical centering applies to every DrawString call that uses format, while
			// horizontal alignment is switched before each call.
			format.LineAlignment = StringAlignment.Center;

			document.PrintPage += new PrintPageEventHandler(document_PrintPage);
		}

		private void document_PrintPage(object sender, PrintPageEventArgs e) {

			// margins is a local copy of the margin rectangle; the caption and header push its top
			// down through ref.
			Rectangle margins = e.MarginBounds;

			PrintCaption(e, ref margins);


			// This insets the content by 10 on the left and right. The caption band was already
			// drawn across the full margin width before this step.
			margins.Inflate(-10, 0);

			PrintHrader(e, ref margins);

			int pos = 0;
			// If the collection is empty, the loop is skipped and only the footer is drawn.
			// Otherwise, each pass builds PaintData at margins.Y and takes the new position from
			// PrintNext.
			while (pos < printable.Count) {

				PaintData paintData = new PaintData(
					e.Graphics,
					margins,
					margins.Y,
					false);

				// The sheet's NewPage flag is copied to the collection before every PrintNext
				// call.
				printable.NewPage = NewPage;

				// Print the next printable
				pos = printable.PrintNext(paintData);

				// On overflow, the event requests another page, draws the footer with the current
				// number, and advances pageNumber. It clears the collection's flag so the next
				// PrintPage call does not end at once, then returns.
				if (printable.HasMorePages) {
					e.HasMorePages = printable.HasMorePages;
					PrintFooter(e, margins);
					pageNumber++;
					printable.HasMorePages = false;
					return;
				}
			}

			PrintFooter(e, margins);
			// This resets after the final page so a later print starts again at page 1.
			pageNumber = 1;
		}

		/// <summary>
		/// Uses a bold font 2 points larger than the base font, and wraps the height to the margin
		/// width. margins shrinks by the truncated height, so 18.7 becomes 18.
		/// </summary>
		private void PrintCaption(PrintPageEventArgs e, ref Rectangle margins) {
			Graphics graphics = e.Graphics;

			Font fontCaption = new Font(font.FontFamily,
					font.Size + 2f, FontStyle.Bold);

			SizeF webSiteSize = graphics.MeasureString(caption, fontCaption, e.MarginBounds.Width);

			RectangleF rctSite = new RectangleF(e.MarginBounds.X,
					e.MarginBounds.Y, e.MarginBounds.Width, webSiteSize.Height);

			margins.Y += (int)webSiteSize.Height;
			margins.Height -= (int)webSiteSize.Height;

			graphics.FillRectangle(Brushes.Blue, rctSite);
			graphics.DrawString(caption, fontCaption, Brushes.White, rctSite);
			fontCaption.Dispose();
		}

		/// <summary>
		/// The header font is 2 points smaller. The measured height is padded by half, so 12
		/// becomes 18, and the website and date share one rectangle at opposite ends.
		/// </summary>
		private void PrintHrader(PrintPageEventArgs e, ref Rectangle margins) {
			Font fontHeader = new Font(font.FontFamily,
				font.Size - 2f);

			Graphics graphics = e.Graphics;

			SizeF webSiteSize = graphics.MeasureString(webSite, fontHeader, margins.Width);
			webSiteSize.Height += webSiteSize.Height / 2;

			RectangleF rctSite = new RectangleF(margins.X,
				margins.Y, margins.Width, webSiteSize.Height);

			margins.Y += (int)webSiteSize.Height;
			margins.Height -= (int)webSiteSize.Height;

			format.Alignment = StringAlignment.Near;
			graphics.DrawString(webSite, fontHeader, Brushes.Black, rctSite, format);
			format.Alignment = StringAlignment.Far;
			graphics.DrawString(dateStr, fontHeader, Brushes.Black, rctSite, format);
			fontHeader.Dispose();

			// This adds the header height a second time to the already advanced margins.Y; for
			// example, a margins.Y of 118 after an 18-unit header gives a Position of 136.
			printable.Position = margins.Y + (int)webSiteSize.Height;
		}

		/// <summary>
		/// The footer rectangle starts one footer height below the margin bottom. It shows the
		/// "generated by" text on the left and the page text on the right, where the last
		/// placeholder is filled with an empty string.
		/// </summary>
		private void PrintFooter(PrintPageEventArgs e, Rectangle margins) {
			Font fontFooter = new Font(font.FontFamily,
				font.Size - 2f);

			Graphics graphics = e.Graphics;

			SizeF footerSize = graphics.MeasureString(generateBy, fontFooter, e.MarginBounds.Width);

			RectangleF rctFooter = new RectangleF(e.MarginBounds.X,
				e.MarginBounds.Bottom + footerSize.Height,
				e.MarginBounds.Width,
				footerSize.Height);

			format.Alignment = StringAlignment.Near;
			graphics.DrawString(generateBy, fontFooter, Brushes.Black, rctFooter, format);
			format.Alignment = StringAlignment.Far;

			string str = String.Format("{0} {1} {2} {3}",
				pageStr,
				pageNumber,
				ofStr,
				"");

			graphics.DrawString(str, fontFooter, Brushes.Black, rctFooter, format);
			fontFooter.Dispose();

			Pen pen = new Pen(Color.Blue, 3);

			graphics.DrawLine(pen,
				e.MarginBounds.X, margins.Bottom + 2,
				e.MarginBounds.X + e.MarginBounds.Width, margins.Bottom + 2);

			graphics.DrawLine(pen,
				e.MarginBounds.X, e.MarginBounds.Y,
				e.MarginBounds.X, margins.Bottom + 3);

			//право
			graphics.DrawLine(pen,
				e.MarginBounds.X + e.MarginBounds.Width, e.MarginBounds.Y,
				e.MarginBounds.X + e.MarginBounds.Width, margins.Bottom + 3);
			pen.Dispose();
		}

		public PrintDocument Document {
			get {
				return document;
			}
		}

		public PrintableCollection Printable {
			get {
				return printable;
			}
		}

		public Font Font {
			get {
				return font;
			}

			set {
				font = value;
			}
		}

		public string WebSite {
			get {
				return webSite;
			}

			set {
				webSite = value;
			}
		}

		public bool MeasureOnly {
			get {
				return measureOnly;
			}

			set {
				measureOnly = value;
			}
		}

		public string Caption {
			get {
				return this.caption;
			}

			set {
				this.caption = value;
			}
		}

		public bool NewPage {
			get {
				return this.newPage;
			}

			set {
				this.newPage = value;
			}
		}
	}
}
