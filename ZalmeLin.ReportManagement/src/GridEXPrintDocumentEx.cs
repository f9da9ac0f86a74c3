using Janus.Windows.GridEX;
using System.Drawing.Printing;

namespace ZalmeLin.ReportManagement
{
	public class GridEXPrintDocumentEx : GridEXPrintDocument
	{
		/// <summary>
		/// Provides a chance for derived classes to react to the main print job beginning.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint (e);
		}

		/// <summary>
		/// Provides a chance for derived classes to react to the main print job ending.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint (e);
		}

		/// <summary>
		/// Provides a chance for derived classes to react to the printing of a page.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage (e);
		}

		/// <summary>
		/// Fires the OnBeginPrint event to provide an opportunity to start print processing.
		/// </summary>
		/// <param name="e"></param>
		public void FireBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint (e);
		}

		/// <summary>
		/// Fires the OnEndPrint event to provide an opportunity to end print processing.
		/// </summary>
		/// <param name="e"></param>
		public void FireEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint (e);
		}

		/// <summary>
		/// Fires the OnPrintPage event to prepare for printing of the next page.
		/// </summary>
		/// <param name="e"></param>
		public void FirePrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage (e);
		}
	}
}
