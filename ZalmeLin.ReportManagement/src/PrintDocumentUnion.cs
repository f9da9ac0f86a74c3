using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace ZalmeLin.ReportManagement
{
	public class PrintDocumentUnion : PrintDocument
	{
		//Holds the state of the printing
		private State state;

		//Holds the first GridEXPrintDocument
		private GridEXPrintDocumentEx firstPrintDocument;

		//Holds the second GridEXPrintDocument
		private GridEXPrintDocumentEx secondPrintDocument;

		//Holds the total amount of pages printed
		private int pages = 0;

		//Creates a new PrintDocumentUnion object
		/// <summary>
		/// Creates a new PrintDocumentUnion object
		/// </summary>
		public PrintDocumentUnion()
		{
		}

		//Provides a chance for derived classes to react to the main print job beginning.
		/// <summary>
		/// Provides a chance for derived classes to react to the main print job beginning.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			state = State.FirstDocument;
			base.OnBeginPrint (e);
			firstPrintDocument.FireBeginPrint(e);
		}

		//Provides a chance for derived classes to react to the main print job ending.
		/// <summary>
		/// Provides a chance for derived classes to react to the main print job ending.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEndPrint(PrintEventArgs e)
		{
			if(state == State.SecondDocument)
			{
				secondPrintDocument.FireEndPrint(e);
			}
			else if(state == State.FirstDocument)
			{
				firstPrintDocument.FireEndPrint(e);
			}
			base.OnEndPrint (e);
		}

		//Provides a chance for derived classes to react to the printing of a page.
		/// <summary>
		/// Provides a chance for derived classes to react to the printing of a page.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			pages++;

			if(state == State.FirstDocument)
			{	
				secondPrintDocument.GridEX.View = Janus.Windows.GridEX.View.TableView;

				firstPrintDocument.PageFooterRight = "Page "+pages;
				firstPrintDocument.FirePrintPage(e);
				firstPrintDocument.FireEndPrint(new PrintEventArgs());

				PreviewPrintController controller = new PreviewPrintController();
				secondPrintDocument.PrintController = controller;
				secondPrintDocument.Print();
				// Check the return value
				PreviewPageInfo[] pageInfo = controller.GetPreviewPageInfo();
				if (pageInfo.Length > 0) 
					e.Graphics.DrawImage (pageInfo[0].Image,e.PageBounds.X, e.MarginBounds.Height/2);
				foreach (PreviewPageInfo info in pageInfo)
					info.Image.Dispose();
			}
		}

		//Initializes all required values
		/// <summary>
		/// Initializes all required values
		/// </summary>
		public void Init()
		{
			state = State.Start;
			firstPrintDocument.QueryPageSettings += new QueryPageSettingsEventHandler(firstPrintDocument_QueryPageSettings);

		}

		//Provides the opportunity to modify the page settings of the PrintDocument before PrintPage events are raised.
		/// <summary>
		/// Provides the opportunity to modify the page settings of the PrintDocument before PrintPage events are raised.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
		{
			base.OnQueryPageSettings (e);
		}

		//Provides access to the firstPrintDocument
		/// <summary>
		/// Provides access to the firstPrintDocument.
		/// </summary>
		public GridEXPrintDocumentEx FirstPrintDocument
		{
			get
			{
				return firstPrintDocument;
			}
			set
			{
				firstPrintDocument = value;
			}
		}

		//Provides access to the secondPrintDocument
		/// <summary>
		/// Provides access to the secondPrintDocument.
		/// </summary>
		public GridEXPrintDocumentEx SecondPrintDocument
		{
			get
			{
				return secondPrintDocument;
			}
			set
			{
				secondPrintDocument = value;
			}
		}

		private void firstPrintDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
		}
	}
}
