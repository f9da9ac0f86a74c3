using System;
using System.ComponentModel;
using System.Windows.Forms;

using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;
using Janus.Windows.GridEX;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Syncronization;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement.RegionEditors;

using ZalmeLin.ProductManagement;

namespace ZalmeLin.ProductManagement.RegionEditors
{
	public class RegionsEditorTask : BaseCollectionBridge
	{
		private System.ComponentModel.Container components = null;
		
		#region Collection

		/// <summary>
		/// Initializer for component container.
		/// Using this constructor will automatically
		/// add component to the container as well.
		/// </summary>
		/// <param name="container">component container to add current component to.</param>
		public RegionsEditorTask( System.ComponentModel.Container container ) 
		{ 
			container.Add( this );
			InitializeComponent();
		}

		public RegionsEditorTask()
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
            this.TaskTitle = "Manage Regions";
        }
		#endregion

		protected override AbstractDbObjectEntity Collection
		{
			get
			{
				return Regions;
			}
		}

		protected RegionCollection Regions
		{
			get
			{
				return Catalogue.ActiveInstance.Regions;
			}
		}
		#endregion

		protected override Type RowEditorTaskType
		{
			get { return typeof(RegionEditorTask); }
		}

		public override bool IsDeleteOperationAllowed
		{
			get
			{
				object objStrict = (CurrentRow != null) ? CurrentRow["Strict"] : DBNull.Value;
				bool strict = ( objStrict != DBNull.Value ) ? (bool)objStrict : false;

				return CurrentRow != null && !strict && base.IsDeleteOperationAllowed;
			}
		}
		public override bool IsEditOperationAllowed
		{
			get
			{
				object objStrict = (CurrentRow != null) ? CurrentRow["Strict"] : DBNull.Value;
				bool strict = ( objStrict != DBNull.Value ) ? (bool)objStrict : false;

				return CurrentRow != null && !strict && base.IsEditOperationAllowed;
			}
		}
	}
}
