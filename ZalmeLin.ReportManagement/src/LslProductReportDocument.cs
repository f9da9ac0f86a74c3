/*
 * Extends the report template with a localized low stock title in the header and a footer line
 * that ends with TotalProduct.
 */
namespace ZalmeLin.ReportManagement
{
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.ReportManagement;

	public class LslProductReportDocument : ReportTemplate
	{
		/// <summary>
		/// Printed in the footer, so it must be set before CreateReportFooter runs. For example, 12
		/// appends " 12" to the footer text.
		/// </summary>
		private int totalProduct = 0;
		public LslProductReportDocument() : base()
		{
		}

		/// <summary>
		/// Creates report header
		/// </summary>
		protected override void CreateReportHeader()
		{
			// The base header is built first, so the title is added after it.
			base.CreateReportHeader();
			string reportTitle = ResourceMgr.GetRS(GetType(), "low_stock_level_title");
			this.Header.Add(new DocumentString(reportTitle, TextAlignment.Left));
		}

		/// <summary>
		/// Creates report footer
		/// </summary>
		protected override void CreateReportFooter()
		{
			base.CreateReportFooter();
			string reportFooter = ResourceMgr.GetRS(GetType(), "low_stock_footer");
			this.Footer.Add(new DocumentString(reportFooter + " " + this.totalProduct.ToString(), TextAlignment.Left));

		}
		public int TotalProduct
		{
			get
			{
				return this.totalProduct;
			}
			set
			{
				this.totalProduct = value;
			}
		}
	}
}
