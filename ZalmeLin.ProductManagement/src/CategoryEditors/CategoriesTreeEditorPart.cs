/*
 * Shows categories in a drop-enabled tree, with a link panel above it and a context menu of
 * category commands. The constructor hooks the tree's selection, drop-node and dropped-products
 * events, so the part keeps the last selected node, the last drop node and the last dropped rows
 * in fields. BindControls pairs the tree, the link panel's links and the menu commands with named
 * members such as "Categories", "SelectedCategory" and "EditCategory". All three tree bindings
 * convert through the one categoryFormatter. Every attempt to change the tree's selection first
 * calls Task.Activate, which can veto it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.EventBridge;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.ProductManagement.CategoryEditors
{
	/// <summary>
	/// Editor part showing the category tree.
	/// </summary>
	public class CategoriesTreeEditorPart : UiPart
	{
		#region controls
		private LinkPanel pnlEdit;
		private System.Windows.Forms.ImageList ilIcons16x16;
		private Janus.Windows.UI.CommandBars.UICommandManager mgrMain;
		private Janus.Windows.UI.CommandBars.UIContextMenu cmnCategory;
		private Janus.Windows.UI.CommandBars.UICommand AddSubcategory;
		private Janus.Windows.UI.CommandBars.UICommand EditCategory;
		private Janus.Windows.UI.CommandBars.UICommand DeleteCategory;
		private Janus.Windows.UI.CommandBars.UICommand AddSubcategory1;
		private Janus.Windows.UI.CommandBars.UICommand EditCategory1;
		private Janus.Windows.UI.CommandBars.UICommand DeleteCategory1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UICommand AddRootCategory;
		private Janus.Windows.UI.CommandBars.UICommand AddRootCategory1;
		private Janus.Windows.UI.CommandBars.UICommand PreviewCategory;
		private Janus.Windows.UI.CommandBars.UICommand PreviewCategory1;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private ZalmeLin.Framework.Components.DropProductTreeViewEx tvCategories;
		private IContainer components;
		#endregion

		#region Generate of site event
		public event EventHandler DroppedProductsChanged;

		#endregion

		public CategoriesTreeEditorPart()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			#region for get selected node
			// These handlers copy tree state into fields; the dropped-products handler also
			// re-raises this part's own DroppedProductsChanged event.
			tvCategories.SelectedNodeChanged += new EventHandler(treeCategory_SelectedNodeChanged);
			tvCategories.SelectedDropNodeChanged += new EventHandler(treeCategory_SelectedDropNodeChanged);
			tvCategories.DroppedProductsChanged += new EventHandler(treeCategory_DroppedProductsChanged);
			#endregion
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CategoriesTreeEditorPart));
			this.ilIcons16x16 = new System.Windows.Forms.ImageList(this.components);
			this.pnlEdit = new ZalmeLin.ProductManagement.CategoryEditors.LinkPanel();
			this.mgrMain = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.AddRootCategory = new Janus.Windows.UI.CommandBars.UICommand("AddRootCategory");
			this.AddSubcategory = new Janus.Windows.UI.CommandBars.UICommand("AddSubcategory");
			this.EditCategory = new Janus.Windows.UI.CommandBars.UICommand("EditCategory");
			this.DeleteCategory = new Janus.Windows.UI.CommandBars.UICommand("DeleteCategory");
			this.PreviewCategory = new Janus.Windows.UI.CommandBars.UICommand("PreviewCategory");
			this.cmnCategory = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.AddRootCategory1 = new Janus.Windows.UI.CommandBars.UICommand("AddRootCategory");
			this.AddSubcategory1 = new Janus.Windows.UI.CommandBars.UICommand("AddSubcategory");
			this.EditCategory1 = new Janus.Windows.UI.CommandBars.UICommand("EditCategory");
			this.DeleteCategory1 = new Janus.Windows.UI.CommandBars.UICommand("DeleteCategory");
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.PreviewCategory1 = new Janus.Windows.UI.CommandBars.UICommand("PreviewCategory");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.tvCategories = new ZalmeLin.Framework.Components.DropProductTreeViewEx();
			((System.ComponentModel.ISupportInitialize)(this.mgrMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmnCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.SuspendLayout();
			// 
			// ilIcons16x16
			// 
			this.ilIcons16x16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilIcons16x16.ImageSize = new System.Drawing.Size(16, 16);
			this.ilIcons16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons16x16.ImageStream")));
			this.ilIcons16x16.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlEdit
			// 
			this.pnlEdit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(205)), ((System.Byte)(234)));
			this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlEdit.Location = new System.Drawing.Point(0, 0);
			this.pnlEdit.Name = "pnlEdit";
			this.pnlEdit.Size = new System.Drawing.Size(440, 70);
			this.pnlEdit.TabIndex = 0;
			// 
			// mgrMain
			// 
			this.mgrMain.BottomRebar = this.BottomRebar1;
			this.mgrMain.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.AddRootCategory,
            this.AddSubcategory,
            this.EditCategory,
            this.DeleteCategory,
            this.PreviewCategory});
			this.mgrMain.ContainerControl = this;
			this.mgrMain.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.cmnCategory});
			this.mgrMain.Id = new System.Guid("11586090-5ea1-475a-911d-24894fca5d42");
			this.mgrMain.LeftRebar = this.LeftRebar1;
			this.mgrMain.RightRebar = this.RightRebar1;
			this.mgrMain.TopRebar = this.TopRebar1;
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.mgrMain;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.TabIndex = 0;
			// 
			// AddRootCategory
			// 
			this.AddRootCategory.Image = ((System.Drawing.Image)(resources.GetObject("AddRootCategory.Image")));
			this.AddRootCategory.Key = "AddRootCategory";
			this.AddRootCategory.Name = "AddRootCategory";
			this.AddRootCategory.Text = "New Category";
			// 
			// AddSubcategory
			// 
			this.AddSubcategory.Key = "AddSubcategory";
			this.AddSubcategory.Name = "AddSubcategory";
			this.AddSubcategory.Text = "New Subcategory";
			// 
			// EditCategory
			// 
			this.EditCategory.Key = "EditCategory";
			this.EditCategory.Name = "EditCategory";
			this.EditCategory.Text = "Edit Category";
			// 
			// DeleteCategory
			// 
			this.DeleteCategory.Key = "DeleteCategory";
			this.DeleteCategory.Name = "DeleteCategory";
			this.DeleteCategory.Text = "Delete Category";
			// 
			// PreviewCategory
			// 
			this.PreviewCategory.Key = "PreviewCategory";
			this.PreviewCategory.Name = "PreviewCategory";
			this.PreviewCategory.Text = "Preview Category";
			// 
			// cmnCategory
			// 
			this.cmnCategory.CommandManager = this.mgrMain;
			this.cmnCategory.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.AddRootCategory1,
            this.AddSubcategory1,
            this.EditCategory1,
            this.DeleteCategory1,
            this.Separator1,
            this.PreviewCategory1});
			this.cmnCategory.Key = "cmnCategory";
			this.cmnCategory.Popup += new System.EventHandler(this.cmnCategory_Popup);
			// 
			// AddRootCategory1
			// 
			this.AddRootCategory1.Key = "AddRootCategory";
			this.AddRootCategory1.Name = "AddRootCategory1";
			// 
			// AddSubcategory1
			// 
			this.AddSubcategory1.Image = ((System.Drawing.Image)(resources.GetObject("AddSubcategory1.Image")));
			this.AddSubcategory1.Key = "AddSubcategory";
			this.AddSubcategory1.Name = "AddSubcategory1";
			// 
			// EditCategory1
			// 
			this.EditCategory1.Image = ((System.Drawing.Image)(resources.GetObject("EditCategory1.Image")));
			this.EditCategory1.Key = "EditCategory";
			this.EditCategory1.Name = "EditCategory1";
			// 
			// DeleteCategory1
			// 
			this.DeleteCategory1.Image = ((System.Drawing.Image)(resources.GetObject("DeleteCategory1.Image")));
			this.DeleteCategory1.Key = "DeleteCategory";
			this.DeleteCategory1.Name = "DeleteCategory1";
			// 
			// Separator1
			// 
			this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator1.Key = "Separator";
			this.Separator1.Name = "Separator1";
			// 
			// PreviewCategory1
			// 
			this.PreviewCategory1.Image = ((System.Drawing.Image)(resources.GetObject("PreviewCategory1.Image")));
			this.PreviewCategory1.Key = "PreviewCategory";
			this.PreviewCategory1.Name = "PreviewCategory1";
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.mgrMain;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.TabIndex = 0;
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.mgrMain;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point(0, 0);
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.TabIndex = 0;
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandManager = this.mgrMain;
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size(150, 0);
			this.TopRebar1.TabIndex = 0;
			// 
			// tvCategories
			// 
			this.tvCategories.AllowDrop = true;
			this.tvCategories.AutoStartDrag = true;
			this.tvCategories.BackColor = System.Drawing.SystemColors.Window;
			this.tvCategories.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mgrMain.SetContextMenu(this.tvCategories, this.cmnCategory);
			this.tvCategories.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvCategories.DroppedProducts = null;
			this.tvCategories.ImageList = this.ilIcons16x16;
			this.tvCategories.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tvCategories.Location = new System.Drawing.Point(0, 56);
			this.tvCategories.Name = "tvCategories";
			this.tvCategories.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("Catalogue Content")});
			this.tvCategories.SelectedDropNode = null;
			this.tvCategories.Size = new System.Drawing.Size(440, 324);
			this.tvCategories.TabIndex = 1;
			this.tvCategories.UseAlterSelectedColor = true;
			this.tvCategories.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeCategory_BeforeSelect);
			// 
			// CategoriesTreeEditorPart
			// 
			this.Controls.Add(this.tvCategories);
			this.Controls.Add(this.pnlEdit);
			this.Controls.Add(this.TopRebar1);
			this.Name = "CategoriesTreeEditorPart";
			this.Size = new System.Drawing.Size(440, 380);
			((System.ComponentModel.ISupportInitialize)(this.mgrMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmnCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();

			// The tree's QueryInsertItem and InsertItem events are forwarded under the category
			// names, with AnythingToEventArgs as the argument type.
			base.BindEvent(this.tvCategories, "QueryInsertItem", "QueryInsertCategory", typeof(AnythingToEventArgs) );
			base.BindEvent(this.tvCategories, "InsertItem", "InsertCategory", typeof(AnythingToEventArgs) );


			// categoryFormatter is a field initializer, so it is already set whenever this method
			// runs, since initializers run before any constructor body.
			base.BindListProperty(this.tvCategories, "Nodes", "Categories", categoryFormatter);
			base.BindProperty(this.tvCategories, "SelectedNode", "SelectedCategory", categoryFormatter);
			base.BindProperty(this.tvCategories, "SelectedDropNode", "SelectedDropCategory", categoryFormatter);
			// This binds the part's own DroppedProducts property, which
			// treeCategory_DroppedProductsChanged refreshes from the tree before raising the
			// event.
			base.BindMember(this, "DroppedProducts", "DroppedProducts");
			
			// The link panel and the menu commands bind to the same names, so a link and its
			// command reach one target; the Add link goes to "AddCategory", like the root-category
			// command.
			base.BindMember(this.pnlEdit.llEdit, "LinkClicked", "EditCategory");
			base.BindMember(this.pnlEdit.llDelete, "LinkClicked", "DeleteCategory");
			base.BindMember(this.pnlEdit.llAdd, "LinkClicked", "AddCategory");
			base.BindMember(this.pnlEdit.llEdit, "Enabled", "IsEditCategoryEnabled");
			base.BindMember(this.pnlEdit.llDelete, "Enabled", "IsDeleteCategoryEnabled");

			base.BindMember(this.AddRootCategory, "Click", "AddCategory");
			base.BindMember(this.AddSubcategory, "Click", "AddSubCategory");

			base.BindMember(this.EditCategory, "Click", "EditCategory");
			base.BindMember(this.DeleteCategory, "Click", "DeleteCategory");
			// Only Edit and Delete have their Enabled state bound; Add, AddSubCategory and Preview
			// stay enabled.
			base.BindMember(this.EditCategory, "Enabled", "IsEditCategoryEnabled");
			base.BindMember(this.DeleteCategory, "Enabled", "IsDeleteCategoryEnabled");

			base.BindMember(this.PreviewCategory, "Click", "PreviewCategory");
		}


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

		private void treeCategory_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			e.Cancel = true;
			// The new selection goes through only when Task.Activate returns true; a false result
			// cancels it.
			e.Cancel = !Task.Activate();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			// Each time the part becomes visible, keyboard focus moves to the tree.
			if( Visible )
			{
				this.tvCategories.Focus();
			}
		}

		private void cmnCategory_Popup(object sender, EventArgs e)
		{
			if( currentNode != null )
			{
				// A node removed from the tree has a null TreeView, so a stale currentNode is
				// never re-selected here.
				if( currentNode.TreeView == tvCategories )
				{
					// Re-selecting the remembered node before the menu opens keeps the menu's
					// commands tied to that node.
					tvCategories.SelectedNode = currentNode;
				}
			}



		}

		/// <summary>
		/// Last node reported by SelectedNodeChanged; it stays null until the first selection.
		/// </summary>
		private TreeNode currentNode = null;
		private void treeCategory_SelectedNodeChanged(object sender, EventArgs e)
		{
			currentNode = tvCategories.SelectedNode;
		}
	

		#region implement for Drop support
		private TreeNode dropNode = null;
		private void treeCategory_SelectedDropNodeChanged(object sender, EventArgs e)
		{
			dropNode = tvCategories.SelectedDropNode;
		}
		public TreeNode DropNode
		{
			get{ return dropNode; }
			// The setter writes only the field; it does not change the tree's SelectedDropNode.
			set{ dropNode = value; }
		}
		
		private  DataRow[] dropProducts = null; 
		private void treeCategory_DroppedProductsChanged(object sender, EventArgs e)
		{
			// The rows are stored before the event is raised, so handlers reading DroppedProducts
			// see the new array.
			this.DroppedProducts = tvCategories.DroppedProducts;
			if(this.DroppedProductsChanged != null)
					this.DroppedProductsChanged(this,EventArgs.Empty);
		}
		public System.Data.DataRow[] DroppedProducts
		{
			get{ return dropProducts; }
			set{ dropProducts = value; }
		}
		#endregion

		#region implement of IFormatter

		/// <summary>
		/// One formatter, built with CategoryRender, serves the Nodes, SelectedNode and
		/// SelectedDropNode bindings.
		/// </summary>
		private IItemsCollectionFormatter categoryFormatter = 
			new ObjectToTreeNodeItemFormatter( new CategoryRender(), true);

		#endregion

	}
}
