/*
 * Base task for report screens. It adds only a designer component container, which is disposed
 * along with the task; the constructor that takes a container also registers the task in it.
 */
namespace ZalmeLin.ReportManagement
{
	using System.ComponentModel;

	using ZalmeLin.Framework;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.ProductManagement;

	public class ReportCatalogueTask : CatalogueTask
	{
		private System.ComponentModel.Container components = null;

		public ReportCatalogueTask(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
        
		public ReportCatalogueTask()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
