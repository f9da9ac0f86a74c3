/*
 * Shows customer orders in a multi-select grid, adds a PNG icon column for stock-shortage and
 * unknown-product errors, and shows rows whose IsNew is true in bold. Setting Data is the main
 * entry point: it makes sure the icon column exists, fills it by matching the Error column against
 * OrderErrors names, binds the grid and then applies captions and formatting. Each grid selection
 * change stores the new count and raises SelectedItemsCountChanged. A left-button row drag raises
 * SelectedRowsChanged, then immediately reads SelectedOrders, so it drags whatever list a handler
 * has set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;


namespace ZalmeLin.OrderManagement.OrderEditors
{
	public class OrdersEditorPart : BaseCollectionEditor
	{

		#region private controls
			
		private System.Windows.Forms.ImageList GridimList;
		private System.Windows.Forms.ImageList imageList;
		private Janus.Windows.UI.CommandBars.UICommandManager cmMgr;
		private Janus.Windows.UI.CommandBars.UIContextMenu ctxMenu;
		private Janus.Windows.UI.CommandBars.UICommand Command01;
		private Janus.Windows.UI.CommandBars.UICommand Command11;
		private Janus.Windows.UI.CommandBars.UICommand cmdEditOrder;
		private Janus.Windows.UI.CommandBars.UICommand cmdPrintOrder;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand cmdDeleteOrder;
		private Janus.Windows.UI.CommandBars.UICommand Command21;
		#endregion
		#region private
		private System.ComponentModel.IContainer components;
		#endregion


		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UICommand cmdSendEmail;
		private Janus.Windows.UI.CommandBars.UICommand cmdSendEmail1;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;

		public event System.EventHandler SelectedRowsChanged;
		public event System.EventHandler SelectedItemsCountChanged;


		#region private variables

		/// <summary>
		/// Only read and written through NewOrdersCount; nothing in this class changes it.
		/// </summary>
		private int newOrdersCount = 0;
        /// <summary>
        /// Stays null until something assigns SelectedOrders; while it is null, a drag does
        /// nothing.
        /// </summary>
        private IList selectedOrders = null;
		private int selectedItemsCount=0;
		#endregion


		public OrdersEditorPart()
		{
			InitializeComponent();
			// Multiple selection is what lets SelectedRows and a drag carry more than one order.
			tunedGrid1.grdData.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;

			tunedGrid1.grdData.RowDrag += new Janus.Windows.GridEX.RowDragEventHandler(grdData_RowDrag);
			tunedGrid1.grdData.SelectionChanged +=new EventHandler(grdData_SelectionChanged);
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Context-menu entries share their Key with the manager's commands, so Command01 shows
        /// cmdEditOrder and so on; that is why Click handlers are attached only to the manager's
        /// commands.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrdersEditorPart));
            this.GridimList = new System.Windows.Forms.ImageList(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.cmMgr = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.cmdEditOrder = new Janus.Windows.UI.CommandBars.UICommand("Command0");
            this.cmdPrintOrder = new Janus.Windows.UI.CommandBars.UICommand("Command1");
            this.cmdDeleteOrder = new Janus.Windows.UI.CommandBars.UICommand("Command2");
            this.cmdSendEmail = new Janus.Windows.UI.CommandBars.UICommand("cmdSendEmail");
            this.ctxMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.Command01 = new Janus.Windows.UI.CommandBars.UICommand("Command0");
            this.Command11 = new Janus.Windows.UI.CommandBars.UICommand("Command1");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.Command21 = new Janus.Windows.UI.CommandBars.UICommand("Command2");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.cmdSendEmail1 = new Janus.Windows.UI.CommandBars.UICommand("cmdSendEmail");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctxMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.DockPadding.Bottom = 1;
            this.pnlTop.DockPadding.Right = 1;
            this.pnlTop.Name = "pnlTop";
            // 
            // tunedGrid1
            // 
            this.tunedGrid1.Name = "tunedGrid1";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Name = "pnlButtons";
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            // 
            // GridimList
            // 
            this.GridimList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.GridimList.ImageSize = new System.Drawing.Size(16, 16);
            this.GridimList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("GridimList.ImageStream")));
            this.GridimList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmMgr
            // 
            this.cmMgr.BottomRebar = this.BottomRebar1;
            this.cmMgr.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdEditOrder,
            this.cmdPrintOrder,
            this.cmdDeleteOrder,
            this.cmdSendEmail});
            this.cmMgr.ContainerControl = this;
            this.cmMgr.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.ctxMenu});
            this.cmMgr.Id = new System.Guid("f1c9be7d-f071-488d-a587-1be784322fe4");
            this.cmMgr.ImageList = this.ilMain;
            this.cmMgr.LeftRebar = this.LeftRebar1;
            this.cmMgr.RightRebar = this.RightRebar1;
            this.cmMgr.TopRebar = this.TopRebar1;
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.cmMgr;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.TabIndex = 0;
            // 
            // cmdEditOrder
            // 
            this.cmdEditOrder.ImageIndex = 1;
            this.cmdEditOrder.Key = "Command0";
            this.cmdEditOrder.Name = "cmdEditOrder";
            this.cmdEditOrder.Text = "Edit Order";
            this.cmdEditOrder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.cmdEditOrder_Click);
            // 
            // cmdPrintOrder
            // 
            this.cmdPrintOrder.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrintOrder.Image")));
            this.cmdPrintOrder.Key = "Command1";
            this.cmdPrintOrder.Name = "cmdPrintOrder";
            this.cmdPrintOrder.Text = "Print Order";
            // 
            // cmdDeleteOrder
            // 
            this.cmdDeleteOrder.ImageIndex = 2;
            this.cmdDeleteOrder.Key = "Command2";
            this.cmdDeleteOrder.Name = "cmdDeleteOrder";
            this.cmdDeleteOrder.Text = "Delete Order";
            this.cmdDeleteOrder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.cmdDeleteOrder_Click);
            // 
            // cmdSendEmail
            // 
            this.cmdSendEmail.Image = ((System.Drawing.Image)(resources.GetObject("cmdSendEmail.Image")));
            this.cmdSendEmail.Key = "cmdSendEmail";
            this.cmdSendEmail.Name = "cmdSendEmail";
            this.cmdSendEmail.Text = "EMail Customer...";
            // 
            // ctxMenu
            // 
            this.ctxMenu.CommandManager = this.cmMgr;
            this.ctxMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.Command01,
            this.Command11,
            this.Separator1,
            this.cmdSendEmail1,
            this.Separator2,
            this.Command21});
            this.ctxMenu.Key = "ContextMenu1";
            // 
            // Command01
            // 
            this.Command01.Key = "Command0";
            this.Command01.Name = "Command01";
            // 
            // Command11
            // 
            this.Command11.Key = "Command1";
            this.Command11.Name = "Command11";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // Command21
            // 
            this.Command21.Key = "Command2";
            this.Command21.Name = "Command21";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // cmdSendEmail1
            // 
            this.cmdSendEmail1.Key = "cmdSendEmail";
            this.cmdSendEmail1.Name = "cmdSendEmail1";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.cmMgr;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.TabIndex = 0;
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.cmMgr;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(0, 0);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.TabIndex = 0;
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandManager = this.cmMgr;
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(568, 0);
            this.TopRebar1.TabIndex = 0;
            // 
            // OrdersEditorPart
            // 
            this.IsDeleteLinkVisible = true;
            this.IsEditLinkVisible = true;
            this.IsInsertLinkVisible = true;
            this.Name = "OrdersEditorPart";
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctxMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #endregion


		#region BaseEditor abstract implementation
		/// <summary>
		/// Attaches ctxMenu to the grid and routes the print and e-mail clicks through BindMember
		/// by name, since this class has no Click handlers for them; print and e-mail are enabled
		/// under the same flag as edit.
		/// </summary>
		protected override void BindControls()
		{
			
			BindMember(this,"SelectedItemsCount");
			base.BindControls();
			cmMgr.SetContextMenu(this.tunedGrid1.grdData,ctxMenu);
			BindMember(cmdPrintOrder,"Click","PrintOrder");
			BindMember(cmdEditOrder,"Enabled","IsEditOperationAllowed");
			BindMember(cmdDeleteOrder,"Enabled","IsDeleteOperationAllowed");
			BindMember(this,"SelectedItemsCount");
			BindMember(this.cmdPrintOrder,"Enabled","IsEditOperationAllowed");
			BindMember(this.cmdSendEmail,"Enabled","IsEditOperationAllowed");
			BindMember(this.cmdSendEmail,"Click","SendCustomerEmail");

			BindMember(this,"SelectedRows");
			BindMember(this,"SelectedOrders");
			BindMember(this,"GetSelected");
			
		}
		#endregion

		//used to get the selected rows in the grid
		public DataRow[] SelectedRows
		{
			// Rebuilt from the grid on every read, so an empty selection gives an empty array.
			// Each row's DataRow must be a DataRowView, which means the grid must be bound to a
			// DataTable.
			get 
			{
				ArrayList rows = new ArrayList();
				foreach(Janus.Windows.GridEX.GridEXSelectedItem selectedItem in this.tunedGrid1.grdData.SelectedItems)
				{
					Janus.Windows.GridEX.GridEXRow gridEXRow = selectedItem.GetRow();
					DataRow arow = ((System.Data.DataRowView)gridEXRow.DataRow).Row;
					rows.Add(arow);
				}
				return rows.ToArray(typeof(DataRow)) as DataRow[];
			}
		}
				
		public override System.Data.DataTable Data
		{
			get { return base.Data; }
			set 
			{
				DataSet thisSet = new DataSet();
				// The new table holds only the byte[] column, and Merge then copies in value's
				// columns and rows. The icon column therefore comes first, and all the edits below
				// go to the copy, not to the caller's table.
				if(!value.Columns.Contains("order_error_image"))
				{
					DataTable dt = new DataTable(value.TableName);
					dt.Columns.Add("order_error_image",System.Type.GetType("System.Byte[]"));
					thisSet.Tables.Add(dt);
					thisSet.Merge(value);
					// Enum.GetName gives the member name, so the filter reads
					// Error='QuantityInStock' and the Error column must hold enum names as text.
					DataRow[] rows = thisSet.Tables[0].Select("Error='" + System.Enum.GetName(typeof(OrderErrors),OrderErrors.QuantityInStock) + "'");
					foreach (DataRow dr in rows)
					{
						dr["order_error_image"]=ImageToArray(1); // hook up with 16x16 warn icon
					}
					
					rows = thisSet.Tables[0].Select("Error='" + System.Enum.GetName(typeof(OrderErrors),OrderErrors.ProductNotFound) + "'");
					foreach (DataRow dr in rows)
					{
						dr["order_error_image"]=ImageToArray(0); //  hook up with 16x16 error icon
					}
					DateTime PlacedDate;
					foreach(DataRow dr in thisSet.Tables[0].Rows)
					{
						// Every row needs a DateTime in PlacedDate; DBNull would fail this cast.
						PlacedDate = (DateTime)dr["PlacedDate"];
						// ToLocalTime treats an Unspecified kind as UTC before the result is
						// passed to the catalogue's conversion.
						PlacedDate = OrderCatalogue.ActiveInstance.DaylightSavingTimeToLocal(PlacedDate.ToLocalTime());
						dr["PlacedDate"]= PlacedDate;
					}
					this.tunedGrid1.grdData.DataSource =thisSet.Tables[0];

					// Rebuilds the grid's columns from the new source so that the settings applied
					// below see the icon column.
					this.tunedGrid1.grdData.RetrieveStructure();

				}
				else
				{
					// The caller's table already has the icon column, so icons are written
					// straight into it and PlacedDate is left unchanged.
					DataRow[] rows = value.Select("Error='" + System.Enum.GetName(typeof(OrderErrors),OrderErrors.QuantityInStock) + "'");
					foreach (DataRow dr in rows)
					{
						dr["order_error_image"]=ImageToArray(1); // hook up with 16x16 warn icon
					}

					rows = value.Select("Error='" + System.Enum.GetName(typeof(OrderErrors),OrderErrors.ProductNotFound) + "'");
					foreach (DataRow dr in rows)
					{
						dr["order_error_image"]=ImageToArray(0); //  hook up with 16x16 error icon
					}
					this.tunedGrid1.grdData.DataSource =value;
					this.tunedGrid1.grdData.RetrieveStructure();
				}
				//	SETTING CORRECT COLUMN HEADINGS
				ReadInitialGridSettings(this.tunedGrid1.grdData,this,!IsMoveUpOperationAllowed,IsGroupingAllowed);



				// By this point, sorting was allowed only when move-up is not. Both the group
				// condition and the format condition look up the IsNew column, so the table must
				// have it; together they bold group rows and data rows whose IsNew is true.
				this.tunedGrid1.grdData.RootTable.UseGroupCondition=true;
				this.tunedGrid1.grdData.RootTable.GroupCondition.Column = this.tunedGrid1.grdData.RootTable.Columns["IsNew"];
				this.tunedGrid1.grdData.RootTable.GroupCondition.ConditionOperator=Janus.Windows.GridEX.ConditionOperator.Equal;
				this.tunedGrid1.grdData.RootTable.GroupCondition.Value1 =true;
				
				this.tunedGrid1.grdData.RootTable.GroupCondition.FormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
				Janus.Windows.GridEX.GridEXFormatCondition condition = new Janus.Windows.GridEX.GridEXFormatCondition(this.tunedGrid1.grdData.RootTable.Columns["IsNew"],Janus.Windows.GridEX.ConditionOperator.Equal,true);
				condition.FormatStyle.FontBold=Janus.Windows.GridEX.TriState.True;
				this.tunedGrid1.grdData.RootTable.FormatConditions.Add(condition);
			}
		}

		public int NewOrdersCount
		{
			get { return newOrdersCount; }
			set { newOrdersCount = value; }
		}


		/// <summary>
		/// The resource key is the table key and column key in lower case, for example
		/// "orders.placeddate". When GetRS returns the key itself, the column keeps its caption and
		/// is hidden. A caption of "{0}" turns the column into a fixed 24-pixel column with a blank
		/// header.
		/// </summary>
		protected override void ReadInitialGridSettings(Janus.Windows.GridEX.GridEX grid, Object model, bool sortAllowed, bool groupAllowed)
		{
			int radioColumnCount=0;
			foreach(Janus.Windows.GridEX.GridEXColumn column in grid.RootTable.Columns)
			{
				string key = String.Format("{0}.{1}",grid.RootTable.Key.ToLower(),column.Key.ToLower());
				string value = ResourceMgr.GetRS(System.Reflection.Assembly.GetAssembly(model.GetType()),key);
			
				column.Caption = value != key ? value:column.Caption;
				column.Visible = value != key;

				column.AllowSort =  sortAllowed;
				column.FormatString = GetGridColumnFormat( key,model );
				if (column.Caption == "{0}")
				{
					column.Caption = " ";
					column.AllowSize = false;
					column.AllowSort = false;
					column.AllowDrag = false;
					column.Width = 24;
				}
				if (column.Visible == true)
				{
					radioColumnCount++;
				}
			}
			// With three visible columns the group-by box shows; with two it stays hidden.
			grid.GroupByBoxVisible = groupAllowed && radioColumnCount > 2;
		}

		/// <summary>
		/// Encodes one imageList icon as PNG bytes so it can be stored in the byte[]
		/// order_error_image column; the capacity of 500 grows as needed.
		/// </summary>
		private byte[] ImageToArray(int index)
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream(500);
			imageList.Images[index].Save(ms , System.Drawing.Imaging.ImageFormat.Png);
			byte[] imageData = ms.ToArray();
			ms.Close();
			return imageData;
		}

		/// <summary>
		/// Both menu handlers act on the current row through the inherited methods, not on the
		/// whole selection.
		/// </summary>
		private void cmdDeleteOrder_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.OnDeleteCurrentRow();
		}

		private void cmdEditOrder_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.OnEditCurrentRow();
		}

		/// <summary>
		/// If no rows are selected, oes stays an empty list and no drag starts. The data object
		/// passed to DoDragDrop is the IList itself.
		/// </summary>
		private void grdData_RowDrag(object sender, Janus.Windows.GridEX.RowDragEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left )  //this implies left mouse button link is pressed
			{
				DragDropEffects DRAGDROPEFFECTS = DragDropEffects.None;

                IList oes = new ArrayList();
				if(SelectedRows.Length >0)			
				{
					OnSelectedRowsChanged();
					oes = this.SelectedOrders;
				}

				DRAGDROPEFFECTS = DragDropEffects.Move;
				
				if(oes != null && oes.Count >0)
				{
					DRAGDROPEFFECTS = DragDropEffects.Move;
					this.DoDragDrop(oes,DRAGDROPEFFECTS);
				}

			}
		}

		private void OnSelectedRowsChanged()
		{
			// Does nothing when there are no subscribers.
			if(SelectedRowsChanged != null)
				SelectedRowsChanged(this,EventArgs.Empty);
		}
		/// <summary>
		/// Not computed from the grid; it holds whatever was last assigned.
		/// </summary>
		public IList SelectedOrders
		{
			get { return selectedOrders; }
			set { selectedOrders = value; }
		}

		public int SelectedItemsCount
		{
			get
			{
				return selectedItemsCount;
			}
			set
			{
				selectedItemsCount = value;
			}
		}

		private void grdData_SelectionChanged(object sender, EventArgs e)
		{
			// The count is stored before the event is raised, so handlers read the new value.
			SelectedItemsCount=this.tunedGrid1.grdData.SelectedItems.Count;
			if(SelectedItemsCountChanged != null)
				SelectedItemsCountChanged(this,EventArgs.Empty);
		}

		private bool getSelected = false;
		public bool GetSelected
		{
			get { return getSelected; }
			// Any assignment, even of the same value, raises SelectedRowsChanged.
			set 
			{
				getSelected = value;
				OnSelectedRowsChanged();
			}
		}

		protected override void AdjustContextMenu(bool showMenu)
		{
			// Ignores showMenu and always passes false; the grid's menu is the ctxMenu attached
			// through cmMgr in BindControls.
			base.AdjustContextMenu(false);
		}
	}
}
