/*
 * Shows the product report grid filling the part and prints or previews it. Both actions build a
 * fresh ProductReportDocument from the inner data grid. They then either print its
 * GridEXPrintDocument directly or hand it to the preview dialog.
 */
namespace ZalmeLin.ReportManagement.ProductReportEditor
{
	using System.Drawing.Printing;
	using ZalmeLin.Framework;
	using ZalmeLin.ReportManagement;

	/// <summary>
	/// The product report's grid, printed and previewed through ProductReportDocument.
	/// </summary>
	public class ProductReportEditorPart : ReportEditorPart
	{
		#region Constructors

		public ProductReportEditorPart()
		{
			tunedGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
		}

		#endregion

		#region Overrides

		protected override void InternalPrint()
		{
			ProductReportDocument report = CreateReport();
			if (report != null)
			{
				report.GridEXPrintDocument.Print();
			}
		}

		public override void InternalPrintPriview()
		{
			ProductReportDocument report = CreateReport();
			if (report != null)
			{
				PrintPreviewDialog.Document = report.GridEXPrintDocument;
				PrintPreviewDialog.ShowDialog();
			}
		}

		#endregion

		#region Helpers

		private ProductReportDocument CreateReport()
		{
			// With no printer installed, the user gets a localized message and null comes back, so
			// both callers do nothing.
			if (PrinterSettings.InstalledPrinters.Count == 0)
			{
				DialogUtils.ShowInformation(ResourceMgr.GetRS(this.GetType(), "no_printers_message"));
				return null;
			}
			ProductReportDocument report = new ProductReportDocument();
			// The report copies the grid's font and takes its row count as the product total. It
			// uses the grid itself as the body.
			report.Font = InnerGrid.grdData.Font;
			report.TotalProduct = InnerGrid.grdData.RowCount;
			report.Body = InnerGrid.grdData;
			return report;
		}

		#endregion
	}
}
