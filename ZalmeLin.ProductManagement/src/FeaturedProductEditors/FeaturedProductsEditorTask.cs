using System;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Validation;

namespace ZalmeLin.ProductManagement.FeaturedProductEditors
{
	/// <summary>
	/// A FeaturedListsEditorTask controls the non-edit aspects of a collecton of featured products.
	/// This class is not directly visible to the end user. This class serves as a central flow controller
	/// that coordinates the behavior of the appropriate collection and edit tasks.
	/// Featured products are "group of interest" lists of products that are exposed on the website for
	/// potential customers to be drawn to. Some examples may be "top selling products" or 
	/// "hot new products".
	/// </summary>
	public class FeaturedProductsEditorTask : BaseCollectionBridge 
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		FeaturedProductCollection featuredProducts = new FeaturedProductCollection();
		public FeaturedProductsEditorTask( System.ComponentModel.IContainer container )
		{
			container.Add( this );
			InitializeComponent();
		}

		public FeaturedProductsEditorTask()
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
				if( components != null )
				{
					components.Dispose();
				}					
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.TaskTitle = "Add and review Featured Products";
		}
		#endregion
		#region overrides of BaseListRowLink to make it work like a single class EditTask

		protected override Type RowEditorTaskType
		{
			get
			{
				return typeof( FeaturedProductListEditorTask );
			}
		}
		protected override AbstractDbObjectEntity Collection 
		{ 
			get 
			{ 
				return this.featuredProducts; 
			} 
		}

		public override bool IsInsertLinkVisible 
		{
			get 
			{ 
				return false;
			}
		}

		public override bool IsDeleteLinkVisible 
		{
			get 
			{ 
				return false;
			}
		}

		protected override bool StartRowEditorTask(IEntityEditorTask editRowTask, AbstractDbRowEntity rowEntity)
		{
			ProductList pl = new ProductList() ;
			using( DBReader reader = new DBReader( this.Catalogue.Connection, pl.DefaultSelectQuery, Catalogue.FeaturedProductListId ) )
			{
				pl.Read( reader );
			}
			return editRowTask.Start( this.CreateChildTaskContext( editRowTask, pl) );
		}

		public override bool IsEditOperationAllowed
		{
			get { return true; }
		}
		#endregion
	}
}
