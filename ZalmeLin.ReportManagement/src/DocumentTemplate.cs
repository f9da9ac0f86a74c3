/*
 * Turns lists of aligned text pieces into a Janus grid print document and draws a page number
 * below each page. Header and title pieces are joined into the page header's left or right text,
 * and summary and footer pieces into the page footer. The side with fewer newline characters is
 * then padded to match the other. BeginPrint resets a page counter that each PrintPage increments
 * and draws after the localized "page" text.
 */
namespace ZalmeLin.ReportManagement
{
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;

	using NLog;

	using ZalmeLin.Framework;
	using ZalmeLin.Framework.Gui;

	using Janus.Windows.CalendarCombo;
	using Janus.Windows.GridEX;
	using System.ComponentModel.Design;
	using Janus.Windows.Common;

	public class DocumentTemplate
	{
		/// <summary>
		/// Font for the page number drawn by document_PrintPage; it can be replaced through Font.
		/// </summary>
		private System.Drawing.Font font;
		private IList header = new ArrayList();
		private IList title = new ArrayList();
		private IList summary = new ArrayList();
		private GridEX body = new GridEX();
		private IList footer = new ArrayList();
		/// <summary>
		/// Every document this instance builds shares this counter; BeginPrint resets it and each
		/// PrintPage increments it, so the first page shows 1.
		/// </summary>
		private int pageNumber = 0;
		private string page = "";

		private StringFormat format = new StringFormat();
		
		public DocumentTemplate()
		{
			font = new Font("arial", 10);
			page = ResourceMgr.GetRS(GetType(), "page");
			format.Alignment = System.Drawing.StringAlignment.Far;
		}

		protected IList Header
		{
			get
			{
				return header;
			}
			set
			{
				header = value;
			}
		}

		protected IList Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		protected IList Summary
		{
			get
			{
				return summary;
			}
			set
			{
				summary = value;
			}
		}


		protected IList Footer
		{
			get
			{
				return footer;
			}
			set
			{
				footer = value;
			}
		}

		public GridEX Body
		{
			get
			{
				return body;
			}
			set
			{
				body = value;
			}
		}

		/// <summary>
		/// Each read builds a new document on the same grid and adds handlers bound to this
		/// instance. The texts are assembled before the Range calls, because those calls measure
		/// the finished strings.
		/// </summary>
		public virtual GridEXPrintDocument GridEXPrintDocument
		{
			get
			{
				GridEXPrintDocument gridEXPrintDocument = new GridEXPrintDocument();
				gridEXPrintDocument.GridEX = body;
				CreateHeader(gridEXPrintDocument);
				CreateFooter(gridEXPrintDocument);
				RangeHeaders(gridEXPrintDocument);
				RangeFooters(gridEXPrintDocument);
				gridEXPrintDocument.BeginPrint += new PrintEventHandler(document_BeginPrint);
				gridEXPrintDocument.PrintPage += new PrintPageEventHandler(document_PrintPage);
				return gridEXPrintDocument;
			}
		}

		/// <summary>
		/// Pieces whose alignment is neither Left nor Right are skipped, and header pieces come
		/// before title pieces on each side. Every list item must be a DocumentString, or the
		/// foreach cast throws.
		/// </summary>
		private void CreateHeader( GridEXPrintDocument document )
		{
			foreach( DocumentString documentString in header )
			{
				if ( documentString.Alignment == TextAlignment.Left ) document.PageHeaderLeft += documentString.Text;
				if ( documentString.Alignment == TextAlignment.Right ) document.PageHeaderRight += documentString.Text;
			}
			foreach( DocumentString documentString in title )
			{
				if ( documentString.Alignment == TextAlignment.Left ) document.PageHeaderLeft += documentString.Text;
				if ( documentString.Alignment == TextAlignment.Right ) document.PageHeaderRight += documentString.Text;
			}
		}

		private void CreateFooter( GridEXPrintDocument document )
		{
			foreach( DocumentString documentString in summary )
			{
				if ( documentString.Alignment == TextAlignment.Left ) document.PageFooterLeft += documentString.Text;
				if ( documentString.Alignment == TextAlignment.Right ) document.PageFooterRight += documentString.Text;
			}
			foreach( DocumentString documentString in footer )
			{
				if ( documentString.Alignment == TextAlignment.Left ) document.PageFooterLeft += documentString.Text;
				if ( documentString.Alignment == TextAlignment.Right ) document.PageFooterRight += documentString.Text;
			}
		}

		/// <summary>
		/// Pads the end of the side with fewer newline characters so both sides hold the same
		/// count. For example, left "A\n\n" (2) and right "B\n" (1) turn right into "B\n\n". Equal
		/// counts leave both sides unchanged.
		/// </summary>
		private void RangeHeaders(GridEXPrintDocument document)
		{
			int headerLeftLinesCount = GetLinesCount(document.PageHeaderLeft);
			int headerRightLinesCount = GetLinesCount(document.PageHeaderRight);

			if(headerLeftLinesCount > headerRightLinesCount)
			{
				document.PageHeaderRight = AddNewLines(document.PageHeaderRight, headerLeftLinesCount - headerRightLinesCount);
			}
			else if(headerRightLinesCount > headerLeftLinesCount)
			{
				document.PageHeaderLeft = AddNewLines(document.PageHeaderLeft, headerRightLinesCount - headerLeftLinesCount);
			}
		}

		/// <summary>
		/// Uses the same balancing as RangeHeaders, but the newlines are prepended, so the shorter
		/// side's text moves down instead of growing at its end.
		/// </summary>
		private void RangeFooters(GridEXPrintDocument document)
		{
			int footerLeftLinesCount = GetLinesCount(document.PageFooterLeft);
			int footerRightLinesCount = GetLinesCount(document.PageFooterRight);

			if(footerLeftLinesCount > footerRightLinesCount)
			{
				document.PageFooterRight = AddNewLinesToStart(document.PageFooterRight, footerLeftLinesCount - footerRightLinesCount);
			}
			else if(footerRightLinesCount > footerLeftLinesCount)
			{
				document.PageFooterLeft = AddNewLinesToStart(document.PageFooterLeft, footerRightLinesCount - footerLeftLinesCount);
			}
		}

		/// <summary>
		/// Counts newline characters, not lines: "a\nb" gives 1, and text with no newline gives 0.
		/// </summary>
		private int GetLinesCount(string text)
		{
			Regex rx = new Regex("\n");
			MatchCollection collection = rx.Matches(text);
			return collection.Count;
		}

		private string AddNewLines(string text, int count)
		{
			for(int i = 0; i < count; ++i)
			{
				text += "\n";
			}
			return text;
		}

		private string AddNewLinesToStart(string text, int count)
		{
			for(int i = 0; i < count; ++i)
			{
				text = "\n" + text;
			}
			return text;
		}

		private void document_BeginPrint(object sender, PrintEventArgs e)
		{
			pageNumber = 0;
		}

		private void document_PrintPage(object sender, PrintPageEventArgs e)
		{
			pageNumber++;
			// The box starts 15 units below the bottom margin, spans the margin width and is 200
			// units tall. With MarginBounds.Bottom at 1000, the resource text plus " 3" is drawn
			// from y 1015, right-aligned by the Far format.
			Rectangle rectangle = new Rectangle( e.MarginBounds.X, e.MarginBounds.Bottom + 15, e.MarginBounds.Width, 200 );
			e.Graphics.DrawString(page + " " + pageNumber, font, Brushes.Black, rectangle, format);
		}

		public Font Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}
	}
}
