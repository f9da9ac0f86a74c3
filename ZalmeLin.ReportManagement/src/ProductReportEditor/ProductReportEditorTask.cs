/*
 * Supplies the product report screen with its data: a ProductReportCollection created with the
 * task and returned as the bridge's collection, under a fixed title.
 */
namespace ZalmeLin.ReportManagement.ProductReportEditor
{
	using System;
	using ZalmeLin.Framework;
	using ZalmeLin.ReportManagement;

	/// <summary>
	/// Product report: the products on sale, normal and featured.
	/// </summary>
	public class ProductReportEditorTask : ReportCollectionEditorTask
	{
		#region Data Members

		private ProductReportCollection products = new ProductReportCollection();

		#endregion

		#region Constructors

		public ProductReportEditorTask()
		{
			this.TaskTitle = "Product Report";
		}

		#endregion

		#region Implementation of abstract methods

		protected override AbstractDbObjectEntity Collection
		{
			get { return products; }
		}

		protected override Type RowEditorTaskType
		{
			// Null here, so the report names no task type for editing single rows.
			get { return null; }
		}

		#endregion
	}
}
