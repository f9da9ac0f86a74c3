/*
 * Extends the base collection editor with product commands, a copy link and multi-row selection.
 * InitializeComponent registers the commands in mgrMain and builds a context menu from entries
 * that reuse the same keys. The constructor attaches that menu to the inherited grid, turns on
 * multiple selection and hooks drag and selection events. BindControls wires each command's Click
 * and Enabled state to named members. Selected rows are exposed as a DataRow array for dragging
 * and for SelectedRowsChanged, while CurrentRow is null during a multiple selection.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI;
using Janus.Windows.EditControls;

using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.ProductManagement.ProductEditors
{
	/// <summary>
	/// Grid editor for the products of a category.
	/// </summary>
	public class ProductsEditorPart : ZalmeLin.ProductManagement.BaseCollectionEditor
	{
		private Janus.Windows.UI.CommandBars.UICommandManager mgrMain;
		private Janus.Windows.UI.CommandBars.UIContextMenu cmnCategory;
		private System.ComponentModel.IContainer components;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;
		private Janus.Windows.UI.CommandBars.UICommand uiCommand2;
		private Janus.Windows.UI.CommandBars.UICommand prevProduct;
		private Janus.Windows.UI.CommandBars.UICommand prevCategory;
		private ZalmeLin.Framework.Components.LinkLabelEx lnkCopy;
		private Janus.Windows.UI.CommandBars.UICommand copyProduct;
		private Janus.Windows.UI.CommandBars.UICommand newProduct;
		private Janus.Windows.UI.CommandBars.UICommand editProduct;
		private Janus.Windows.UI.CommandBars.UICommand deleteProduct;
		private Janus.Windows.UI.CommandBars.UICommand NewProduct1;
		private Janus.Windows.UI.CommandBars.UICommand EditProduct1;
		private Janus.Windows.UI.CommandBars.UICommand DeleteProduct1;
		private Janus.Windows.UI.CommandBars.UICommand PrieviwProduct1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UICommand copyProduct1;

		/// <summary>
		/// Raised with empty arguments from the grid's SelectionChanged handler, so subscribers
		/// must read SelectedRows to learn the new selection.
		/// </summary>
		public event EventHandler SelectedRowsChanged;

		public ProductsEditorPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// tunedGrid1 is inherited and exists only after InitializeComponent, so this wiring
			// has to follow that call.
			this.mgrMain.SetContextMenu(this.tunedGrid1.grdData, cmnCategory);
			// Multiple selection is what lets SelectedRows return more than one row and makes
			// CurrentRow return null.
			this.tunedGrid1.grdData.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.tunedGrid1.grdData.RowDrag += new RowDragEventHandler( this.grdData_RowDrag );
			this.tunedGrid1.grdData.SelectionChanged += new EventHandler(this.grdData_SelectionChanged);
		}

		#region Designer generated code

		/// <summary>
		/// Menu entries such as NewProduct1 reuse the keys of the commands registered in mgrMain,
		/// for example NewProduct; BindControls binds only the registered commands.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductsEditorPart));
			this.mgrMain = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.prevProduct = new Janus.Windows.UI.CommandBars.UICommand("prevProduct");
			this.newProduct = new Janus.Windows.UI.CommandBars.UICommand("NewProduct");
			this.editProduct = new Janus.Windows.UI.CommandBars.UICommand("EditProduct");
			this.deleteProduct = new Janus.Windows.UI.CommandBars.UICommand("DeleteProduct");
			this.copyProduct = new Janus.Windows.UI.CommandBars.UICommand("copyProduct");
			this.prevCategory = new Janus.Windows.UI.CommandBars.UICommand("prevCategory");
			this.cmnCategory = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.NewProduct1 = new Janus.Windows.UI.CommandBars.UICommand("NewProduct");
			this.EditProduct1 = new Janus.Windows.UI.CommandBars.UICommand("EditProduct");
			this.DeleteProduct1 = new Janus.Windows.UI.CommandBars.UICommand("DeleteProduct");
			this.copyProduct1 = new Janus.Windows.UI.CommandBars.UICommand("copyProduct");
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator2");
			this.uiCommand2 = new Janus.Windows.UI.CommandBars.UICommand("prevCategory");
			this.PrieviwProduct1 = new Janus.Windows.UI.CommandBars.UICommand("prevProduct");
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.lnkCopy = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.pnlTop.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mgrMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmnCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.DockPadding.Bottom = 1;
			this.pnlTop.DockPadding.Right = 1;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(552, 33);
			// 
			// tunedGrid1
			// 
			this.tunedGrid1.Location = new System.Drawing.Point(0, 0);
			this.tunedGrid1.Name = "tunedGrid1";
			this.tunedGrid1.Size = new System.Drawing.Size(552, 344);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.lnkCopy);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(550, 32);
			this.pnlButtons.TabIndex = 0;
			this.pnlButtons.Controls.SetChildIndex(this.lnkCopy, 0);
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// mgrMain
			// 
			this.mgrMain.BottomRebar = this.BottomRebar1;
			this.mgrMain.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																							 this.prevProduct,
																							 this.newProduct,
																							 this.editProduct,
																							 this.deleteProduct,
																							 this.copyProduct,
																							 this.prevCategory});
			this.mgrMain.ContainerControl = this;
			this.mgrMain.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
																									this.cmnCategory});
			this.mgrMain.Id = new System.Guid("11586090-5ea1-475a-911d-24894fca5d42");
			this.mgrMain.LeftRebar = this.LeftRebar1;
			this.mgrMain.RightRebar = this.RightRebar1;
			this.mgrMain.TopRebar = this.TopRebar1;
			// 
			// prevProduct
			// 
			this.prevProduct.Image = ((System.Drawing.Image)(resources.GetObject("prevProduct.Image")));
			this.prevProduct.Key = "prevProduct";
			this.prevProduct.Name = "prevProduct";
			this.prevProduct.Text = "Preview Product";
			// 
			// newProduct
			// 
			this.newProduct.Image = ((System.Drawing.Image)(resources.GetObject("NewProduct.Image")));
			this.newProduct.Key = "NewProduct";
			this.newProduct.Name = "NewProduct";
			this.newProduct.Text = "New Product";
			// 
			// editProduct
			// 
			this.editProduct.Image = ((System.Drawing.Image)(resources.GetObject("EditProduct.Image")));
			this.editProduct.Key = "EditProduct";
			this.editProduct.Name = "EditProduct";
			this.editProduct.Text = "Edit Product";
			// 
			// deleteProduct
			// 
			this.deleteProduct.Image = ((System.Drawing.Image)(resources.GetObject("DeleteProduct.Image")));
			this.deleteProduct.Key = "DeleteProduct";
			this.deleteProduct.Name = "DeleteProduct";
			this.deleteProduct.Text = "Delete Product";
			// 
			// copyProduct
			// 
			this.copyProduct.Image = ((System.Drawing.Image)(resources.GetObject("copyProduct.Image")));
			this.copyProduct.Key = "copyProduct";
			this.copyProduct.Name = "copyProduct";
			this.copyProduct.Text = "Copy Product";
			// 
			// prevCategory
			// 
			this.prevCategory.Image = ((System.Drawing.Image)(resources.GetObject("prevCategory.Image")));
			this.prevCategory.Key = "prevCategory";
			this.prevCategory.Name = "prevCategory";
			this.prevCategory.Text = "Preview Category";
			// 
			// cmnCategory
			// 
			this.cmnCategory.CommandManager = this.mgrMain;
			this.cmnCategory.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																								 this.NewProduct1,
																								 this.EditProduct1,
																								 this.DeleteProduct1,
																								 this.Separator2,
																								 this.copyProduct1,
																								 this.Separator1,
																								 this.uiCommand2,
																								 this.PrieviwProduct1});
			this.cmnCategory.Key = "cmnCategory";
			// 
			// NewProduct1
			// 
			this.NewProduct1.Key = "NewProduct";
			this.NewProduct1.Name = "NewProduct1";
			// 
			// EditProduct1
			// 
			this.EditProduct1.Key = "EditProduct";
			this.EditProduct1.Name = "EditProduct1";
			// 
			// DeleteProduct1
			// 
			this.DeleteProduct1.Key = "DeleteProduct";
			this.DeleteProduct1.Name = "DeleteProduct1";
			// 
			// copyProduct1
			// 
			this.copyProduct1.Key = "copyProduct";
			this.copyProduct1.Name = "copyProduct1";
			// 
			// Separator1
			// 
			this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator1.Key = "Separator";
			this.Separator1.Name = "Separator1";
			// 
			// Separator2
			// 
			this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator2.Key = "Separator2";
			this.Separator2.Name = "Separator2";
			// 
			// uiCommand2
			// 
			this.uiCommand2.Key = "prevCategory";
			this.uiCommand2.Name = "uiCommand2";
			// 
			// PrieviwProduct1
			// 
			this.PrieviwProduct1.Key = "prevProduct";
			this.PrieviwProduct1.Name = "PrieviwProduct1";
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandManager = this.mgrMain;
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.TabIndex = 0;
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.mgrMain;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.TabIndex = 0;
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
			// lnkCopy
			// 
			this.lnkCopy.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkCopy.AutoSize = true;
			this.lnkCopy.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(68)), ((System.Byte)(107)));
			this.lnkCopy.Font = new System.Drawing.Font("Tahoma", 8.45f);
			this.lnkCopy.Image = ((System.Drawing.Image)(resources.GetObject("lnkCopy.Image")));
			this.lnkCopy.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lnkCopy.ImageSize = new System.Drawing.Size(16, 16);
			this.lnkCopy.ImageTextSpacing = 3;
			this.lnkCopy.LinkArea = new System.Windows.Forms.LinkArea(0, 12);
			this.lnkCopy.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lnkCopy.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkCopy.LinkText = "Copy Product";
			this.lnkCopy.Location = new System.Drawing.Point(257, 8);
			this.lnkCopy.Name = "lnkCopy";
			this.lnkCopy.Size = new System.Drawing.Size(91, 17);
			this.lnkCopy.TabIndex = 5;
			this.lnkCopy.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.lnkCopy.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// isDeleteLinkVisible
			// 
			this.IsDeleteLinkVisible = true;
			// 
			// isEditLinkVisible
			// 
			this.IsEditLinkVisible = true;
			// 
			// isInsertLinkVisible
			// 
			this.IsInsertLinkVisible = true;
			// 
			// ProductsEditorPart
			// 
			this.Name = "ProductsEditorPart";
			this.Size = new System.Drawing.Size(552, 344);
			this.pnlTop.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mgrMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmnCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind controls method

		/// <summary>
		/// Bind controls with codes in helper
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls ();

			BindMember( prevProduct, "Click", "PreviewProduct");
			BindMember( prevCategory, "Click", "PreviewCategory");
			
			BindMember( newProduct, "Click", "InsertRow");
			BindMember( editProduct, "Click", "EditCurrentRow");
			BindMember( deleteProduct, "Click", "DeleteCurrentRow");
			BindMember( copyProduct, "Click", "CopyProduct");
			BindMember( this, "SelectedRows" );
			// The link runs the same CopyProduct member as the copyProduct command, and its
			// Enabled state follows the edit flag.
			BindMember( lnkCopy, "LinkClicked", "CopyProduct");
			BindMember( lnkCopy, "Enabled", "IsEditOperationAllowed" );

			BindProperty( newProduct, "Enabled", "IsInsertOperationAllowed", PropertyBindingFlags.Bidirectional);
			BindProperty( editProduct, "Enabled", "IsEditOperationAllowed", PropertyBindingFlags.Bidirectional);
			// Copying has no flag of its own and is enabled together with editing.
			BindProperty( copyProduct, "Enabled", "IsEditOperationAllowed", PropertyBindingFlags.Bidirectional);
			BindProperty( deleteProduct, "Enabled", "IsDeleteOperationAllowed", PropertyBindingFlags.Bidirectional);
		}
		#endregion

		#region Properties

		/// <summary>
		///	CurrentRow property implementation that disables editing of multiple selection 
		/// for curent row in grid
		/// </summary>
		public new DataRow CurrentRow
		{
			get
			{
				// With three rows selected this returns null, so actions on the current row see
				// none; with one row or none it defers to the base.
				if(tunedGrid1.grdData.SelectedItems.Count > 1 )
					return null;
				else
					return base.CurrentRow;
			}
			set 
			{
				base.CurrentRow = value;
			}
		}

		/// <summary>
		/// Override base Data and set dynamic view condition for products
		/// </summary>
		public new DataTable Data
		{
			get
			{
				return base.Data;
			}
			set
			{
				// The base assignment comes first; the conditions then look up the
				// StockControlAlert and ShowOnWeb columns in the grid's root table. Every
				// assignment adds two more conditions to the collection.
				base.Data = value;

				// set conditon view property for products with stock control alert
				GridEXFormatCondition gridExFormat = new GridEXFormatCondition(this.tunedGrid1.grdData.RootTable.Columns["StockControlAlert"], Janus.Windows.GridEX.ConditionOperator.Equal, true);
				// Rows whose StockControlAlert equals true are drawn in red.
				gridExFormat.FormatStyle.ForeColor = Color.Red;
				this.tunedGrid1.grdData.RootTable.FormatConditions.Add(gridExFormat);

				// set conditon view property for hidden product
				gridExFormat = new GridEXFormatCondition(this.tunedGrid1.grdData.RootTable.Columns["ShowOnWeb"], Janus.Windows.GridEX.ConditionOperator.Equal, false);
				// Rows whose ShowOnWeb equals false are drawn in dark gray.
				gridExFormat.FormatStyle.ForeColor = Color.DarkGray;
				this.tunedGrid1.grdData.RootTable.FormatConditions.Add(gridExFormat);
			}
		}

		/// <summary>
		/// Property to get array of selected values
		/// </summary>
		public System.Data.DataRow[] SelectedRows
		{
			get
			{
				ArrayList rows = new ArrayList();
				GridEXRow grdRow;
				DataRow row;
				// Each selected grid item is mapped through its DataRowView to the underlying
				// DataRow, in selection order; an empty selection gives an empty array.
				foreach( GridEXSelectedItem item in tunedGrid1.grdData.SelectedItems )
				{
					grdRow = item.GetRow();
					// This cast requires the grid to be bound to DataRowView objects, as a
					// DataTable source supplies.
					row = ((DataRowView)grdRow.DataRow).Row;
					rows.Add( row );
				}
				return (DataRow[])rows.ToArray( typeof(DataRow) );
			}
		}

		#endregion
		#region grdData events

		/// <summary>
		/// Executes DoDragDrop from parent 
		/// </summary>
		private void grdData_RowDrag(object sender, Janus.Windows.GridEX.RowDragEventArgs e)
		{
			// Only a left-button drag starts drag-and-drop; the selected rows themselves are the
			// drag data with the Move effect, and an empty selection starts nothing.
			if( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
				DragDropEffects effect = DragDropEffects.None;
				DataRow[] rows = SelectedRows;
				if( rows.Length > 0 )
				{
					effect = DragDropEffects.Move;
					DoDragDrop(rows, effect);
				}
			}
		}

		#endregion
		#region Raise event method
		private void grdData_SelectionChanged(object sender, EventArgs e)
		{
			// When no handler is subscribed, the event is not raised.
			if( SelectedRowsChanged!= null )
				SelectedRowsChanged( this, EventArgs.Empty );
		}

		#endregion
		#region Adjust links overriden methods

		/// <summary>
		///  Rebind copy link
		/// </summary>
		protected override int AdjustEntityLinks()
		{
			// The base returns the next free x position after its own links, and the copy link
			// goes there. If the base returns 200 and the link is 91 pixels wide, lnkCopy.Left is
			// 200 and the method returns 291 plus LinkXOffset.
			int left = base.AdjustEntityLinks();
			lnkCopy.Left = left;
			left = lnkCopy.Right + BaseCollectionEditor.LinkXOffset;
			return left;
		}

		/// <summary>
		/// Keeps the base editor from showing its own context menu
		/// </summary>
		protected override void AdjustContextMenu(bool showMenu)
		{
			// The showMenu argument is ignored and false is always passed; the grid's menu is
			// cmnCategory, set in the constructor.
			base.AdjustContextMenu(false);
		}
		#endregion
	}
}
