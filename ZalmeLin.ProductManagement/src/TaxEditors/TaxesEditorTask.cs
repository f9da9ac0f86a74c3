using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.TaxEditors
{
	public class TaxesEditorTask : BaseCollectionBridge
	{
		#region Designer
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TaxesEditorTask(System.ComponentModel.Container container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public TaxesEditorTask() { InitializeComponent(); }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			TaskTitle = "Manage Taxes";
		}
		#endregion
		#endregion

		#region Logic
		protected override AbstractDbObjectEntity Collection 
		{ 
			get { return Taxes; } 
		}

		protected TaxCollection Taxes
		{
			get { return Catalogue.ActiveInstance.Taxes; }
		}

		protected override Type RowEditorTaskType { get { return typeof (TaxEditorTask); } }
		#endregion
	}
}
