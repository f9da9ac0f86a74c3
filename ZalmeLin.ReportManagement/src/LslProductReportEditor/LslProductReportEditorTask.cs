namespace ZalmeLin.ReportManagement.LslProductReportEditor
{
	using System;
	using ZalmeLin.Framework;
	using ZalmeLin.ReportManagement;

	/// <summary>
	/// Low stock level report: the monitored products whose quantity in stock is at or under their level.
	/// </summary>
	public class LslProductReportEditorTask : ReportCollectionEditorTask
	{
		#region Data Members

		private LslProductReportCollection products = new LslProductReportCollection();

		#endregion

		#region Constructors

		public LslProductReportEditorTask()
		{
			this.TaskTitle = "Low Stock Level Report";
		}

		#endregion

		#region Implementation of abstract methods

		protected override AbstractDbObjectEntity Collection
		{
			get { return products; }
		}

		protected override Type RowEditorTaskType
		{
			get { return null; }
		}

		#endregion
	}
}
