/*
 * Serves as a parent task that opens the featured-product and special-offer editors on request. It
 * starts each child editor, or activates it if it is already running, and returns the framework's
 * bool result. Its initial title is set during component initialisation.
 */
using System;
using System.ComponentModel;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.ProductEditors;
using ZalmeLin.ProductManagement.FeaturedProductEditors;
using ZalmeLin.ProductManagement.SpecialOfferEditors;

namespace ZalmeLin.ProductManagement.ProductListGroupEditor
{
	/// <summary>
	/// Product list group editor task.
	/// </summary>
	///<remarks>
	///</remarks>
	public class ProductListGroupEditorTask : CatalogueTask
	{
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProductListGroupEditorTask(System.ComponentModel.Container container)
		{
			// Registers with the given container before initialising, so the task is disposed
			// along with that container.
			container.Add(this);
			InitializeComponent();
		}

		public ProductListGroupEditorTask()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.TaskTitle = "Select item to view from category";
		}
		#endregion


		public bool EditFeaturedProducts()
		{
			// Starts the featured products editor as a child of this task, or activates it if it
			// is already running.
			return this.StartOrActivateChildrenTask(typeof(ZalmeLin.ProductManagement.FeaturedProductEditors.FeaturedProductsEditorTask), null);
		}

		public bool EditSpecialOffers()
		{
			// Starts the special offers editor as a child of this task, or activates it if it is
			// already running.
			return this.StartOrActivateChildrenTask(typeof(ZalmeLin.ProductManagement.SpecialOfferEditors.SpecialOffersEditorTask), null);
		}


		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
		}
		
		protected override void OnStarted(EventArgs e)
		{
			base.OnStarted (e);
		}
		
		
	}
}
