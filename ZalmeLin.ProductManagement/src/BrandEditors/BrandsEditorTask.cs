using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement.BrandEditors
{
	/// <summary>
	/// Summary description for BrandsEditorTask.
	/// </summary>
	public class BrandsEditorTask: BaseCollectionBridge
	{

		private System.ComponentModel.Container components = null;

		public BrandsEditorTask(System.ComponentModel.Container container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public BrandsEditorTask()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TaskTitle = "Manage Brands";
		}
		#endregion


		protected override AbstractDbObjectEntity Collection
		{
			get { return Brands; }
		}

		protected BrandCollection Brands
		{
			get { return Catalogue.ActiveInstance.Brands; }
		}

		protected override Type RowEditorTaskType
		{
			get { return typeof(BrandEditorTask); }
		}
	}
}
