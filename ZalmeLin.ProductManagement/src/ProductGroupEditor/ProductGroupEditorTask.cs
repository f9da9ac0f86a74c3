/*
 * Combines a category tree, a products list and two preview tasks into one editor and routes
 * events between them. SetUp registers all four as postponed children and wires their handlers.
 * Selecting a category filters the products list and the category preview, and changing the
 * current product updates the product preview. The products list's title becomes this task's
 * title, and its preview requests activate one of the two previews. When the product preview
 * activates, the products navigator is moved into it. TaskTitleVisible records whether the
 * products list was the last of the three watched tasks to activate.
 */
using System;
using System.ComponentModel;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.CategoryEditors;
using ZalmeLin.ProductManagement.ProductEditors;

namespace ZalmeLin.ProductManagement.ProductGroupEditor
{
	/// <summary>
	/// Product group editor task.
	/// </summary>
	///<remarks>
	///</remarks>
	public class ProductGroupEditorTask : Task
	{

		#region properties ProductsEditorTask ProductsEditorTask
	
		private ProductsEditorTask productsEditorTask  = new ProductsEditorTask();
		private CategoriesTreeEditorTask categoryTreeEditorTask = new CategoriesTreeEditorTask();
		/// <summary>
		/// Both preview tasks are created from type names when the fields initialise and are used
		/// only through their interfaces.
		/// </summary>
		private ICategoryPreviewTask categoryPreviewTask = (ICategoryPreviewTask)ReflectionUtils.CreateObject("ZalmeLin.WebsiteManagement.ProductCataloguePreviews.CategoryPreviewTask", typeof(ICategoryPreviewTask)) ;
		private IProductPreviewTask productPreviewTask = (IProductPreviewTask)ReflectionUtils.CreateObject("ZalmeLin.WebsiteManagement.ProductCataloguePreviews.ProductPreviewTask", typeof(IProductPreviewTask)) ;


		#endregion


		public event EventHandler TaskTitleVisibleChanged;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProductGroupEditorTask(System.ComponentModel.IContainer container)
		{
			// Joins the given container before initialising, so the task is disposed along with
			// that container.
			container.Add(this);
			InitializeComponent();
		}

		public ProductGroupEditorTask()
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
		}
		#endregion


		
		/// <summary>
		/// Configures the task structure
		/// </summary>
		protected override void  SetUp()
		{
			base.SetUp ();
			this.AddPostponedChildren(categoryTreeEditorTask, null);
			this.AddPostponedChildren(productsEditorTask, null);
			
			this.AddPostponedChildren(categoryPreviewTask, null);
			this.AddPostponedChildren(productPreviewTask, null);

			this.categoryTreeEditorTask.CategoryUpdated += new BindedItemEventHandler(categoryTreeEditorTask_CategoryUpdated);

			// event forwarder
			this.categoryTreeEditorTask.SelectedCategoryChanged+=new EventHandler(categoriesTreeEditorTask_SelectedCategoryChanged);
			this.productsEditorTask.CurrentRowChanged+=new EventHandler(productsEditorTask_CurrentRowChanged);
			this.productsEditorTask.TaskTitleChanged += new EventHandler(productsEditorTask_TaskTitleChanged);
			this.productsEditorTask.SwithToTab+=new SwithToTabHandler(productsEditorTask_SwithToTab);

			this.categoryPreviewTask.Activated+=new EventHandler(previewTask_ActivationChanged);
			this.productPreviewTask.Activated+=new EventHandler(previewTask_ActivationChanged);
			this.productsEditorTask.Activated+=new EventHandler(previewTask_ActivationChanged);

			// The product preview has two Activated handlers: one updates title visibility, the
			// other moves the navigator.
			this.productPreviewTask.Activated+=new EventHandler(productPreviewTask_Activated);

			this.categoryTreeEditorTask.PreviewCategoryClick += new EventHandler(categoryTreeEditorTask_PreviewCategoryClick);
		}

		
		private void categoriesTreeEditorTask_SelectedCategoryChanged(object sender, EventArgs e)
		{
			Category c = this.categoryTreeEditorTask.SelectedCategory;
			// With no selection the id is int.MinValue, which blocks inserts in the products list
			// until a category is picked.
			int categoryId = c != null ? c.Id : int.MinValue;
			
			this.productsEditorTask.CategoryId = categoryId;
			this.categoryPreviewTask.CategoryId = categoryId;
		}
		
		protected override void OnStarted(EventArgs e)
		{
			base.OnStarted (e);
		}
		
		protected override void AfterFirstTaskActivated()
		{
			base.AfterFirstTaskActivated ();

			// race the other two
			this.categoryTreeEditorTask.RunActivateOnce(this);
			// After this task's first activation, both children are asked to activate once, with
			// this task as the caller.
			this.productsEditorTask.RunActivateOnce(this);
		}
		
		private void productsEditorTask_CurrentRowChanged(object sender, EventArgs e)
		{
			// int.MinValue is passed on when the products list has no current row.
			this.productPreviewTask.ProductId = productsEditorTask.CurrentProductId;

		}


		private void productsEditorTask_TaskTitleChanged(object sender, EventArgs e)
		{
			this.TaskTitle = productsEditorTask.TaskTitle;
		}

		private bool taskTitleVisible = true;
		public bool TaskTitleVisible
		{
			get { return this.taskTitleVisible; }
		}
		

		private void previewTask_ActivationChanged(object sender, EventArgs e)
		{
			// Activating the products list shows the title; activating either preview hides it.
			this.taskTitleVisible = this.productsEditorTask == sender;
			
			// broadcast event
			if (this.TaskTitleVisibleChanged != null)
			{
				TaskTitleVisibleChanged(this, EventArgs.Empty);
			}
		}

		private void productsEditorTask_SwithToTab(object sender, SwithToTabEventArgs e)
		{
			
			// Any mode other than Category, including PreviewProduct, activates the product
			// preview.
			if (e.PreviewMode == PreviewMode.Category)
			{
				this.categoryPreviewTask.Activate();
			}
			else
			{
				this.productPreviewTask.Activate();
			}

		}

		private void productPreviewTask_Activated(object sender, EventArgs e)
		{

			IUiPart productsNavigator = this.productsEditorTask.TaskUi.Parts["ProductsNavigator"];			
			IUiPlaceSpace productPreview = (IUiPlaceSpace) this.productPreviewTask.TaskUi.Parts[TaskUiPartName.Main];
			// The products list's "ProductsNavigator" part is placed into the "NavigatorPlace"
			// target of the product preview's main part; the cast requires that target to be a
			// Control.
			productsNavigator.PlaceIn((System.Windows.Forms.Control) productPreview.FindTargetUi("NavigatorPlace"));
						
		}

		private void categoryTreeEditorTask_CategoryUpdated(object sender, BindedItemEventArgs e)
		{
			// A category edit may rename it, and RefreshTitle reads the name again through the
			// catalogue.
			this.productsEditorTask.RefreshTitle();
		}

		private void categoryTreeEditorTask_PreviewCategoryClick(object sender, EventArgs e)
		{
			if (productsEditorTask != null)
			{
				productsEditorTask.PreviewCategory();
			}
		}

	}
}
