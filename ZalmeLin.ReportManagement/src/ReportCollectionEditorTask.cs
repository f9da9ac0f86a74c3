namespace ZalmeLin.ReportManagement
{
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.ProductManagement;

	/// <summary>
	/// Task of a report screen: a read-only collection bridge whose report editor part
	/// prints and previews what it shows.
	/// </summary>
	public class ReportCollectionEditorTask : BaseCollectionBridge
	{
		#region Constructors

		public ReportCollectionEditorTask()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The report editor part, the task's main part.
		/// </summary>
		protected IReportEditor ReportEditor
		{
			get { return (IReportEditor)TaskUi.Parts.MainPart; }
		}

		#endregion

		#region Actions

		public void Print()
		{
			ReportEditor.Print();
		}

		public void PrintPreview()
		{
			ReportEditor.PrintPreview();
		}

		#endregion
	}
}
