namespace ZalmeLin.ReportManagement.ReportGroupEditor
{
	using System.Drawing.Imaging;
	using System.ComponentModel;

	using NLog;

	using ZalmeLin.Framework;
	using ZalmeLin.Framework.Binding;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Registration;
	using ZalmeLin.ReportManagement;
	using ZalmeLin.ReportManagement.LslProductReportEditor;
	using ZalmeLin.ReportManagement.OrderReportEditor;
	using ZalmeLin.ReportManagement.OrderSummaryReportEditor;
	using ZalmeLin.ReportManagement.ProductReportEditor;
	using ZalmeLin.ReportManagement.WebsiteStatisticsView;

	public class ReportGroupEditorTask : 
		ReportCatalogueTask
	{
		private System.ComponentModel.Container components = null;

		#region Construction and destruction

		public ReportGroupEditorTask(System.ComponentModel.Container container)
		{ /// <remarks> 
			/// Required for Windows Forms Designer support 
			/// </remarks>
			container.Add(this);

			InitializeComponent();
		}
        
		public ReportGroupEditorTask()
		{ /// <remarks> 
			/// Required for Windows Forms Designer support 
			/// </remarks>
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{ /// <summary> 
			/// Clean up any resources being used.
			/// </summary>
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
        
		private void InitializeComponent()
		{ /// <remarks>
			/// Required method for Designer support - do not modify 
			/// the contents of this method with the code editor.
			/// </remarks>
			this.TaskTitle = "Select item to view from category";
		}

		#region UI command handlers

		public bool EditOrdersReport()
		{ 
			return StartOrActivateChildrenTask(typeof(OrderReportEditorTask), null);
		}

		public bool EditOrdersSummaryReport()
		{ 
			return StartOrActivateChildrenTask(typeof(OrderSummaryReportEditorTask), null);
		}

		public bool EditLslProductReport()
		{ 
			return StartOrActivateChildrenTask(typeof(LslProductReportEditorTask), null);
		}

		public bool EditProductReport()
		{ 
			return StartOrActivateChildrenTask(typeof(ProductReportEditorTask), null);
		}

		public bool ViewWebsiteStatistics()
		{ 
			return StartOrActivateChildrenTask(typeof(WebsiteStatisticsViewTask), null);
		}

		#endregion
	}
}
