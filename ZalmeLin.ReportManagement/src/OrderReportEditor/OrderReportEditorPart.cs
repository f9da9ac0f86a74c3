/*
 * An order report editor: a toolbar holds a status combo, an "All Orders" check box, a date range
 * picker and a column chooser popup above the inherited grid, and a bottom panel shows order count
 * and total labels. BindControls ties these controls to named members of the bound source through
 * the base class's binding helpers. Print and print preview each check for an installed printer,
 * build a new OrderReportDocument from the grid, the picker's dates and the total value, and stop
 * if the grid has no rows. The Data setter converts each row's PlacedDate before passing the table
 * to the base class.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.OrderManagement;
using ZalmeLin.Registration;

namespace ZalmeLin.ReportManagement.OrderReportEditor 
{
	/// <summary>
	/// Relies on inherited members tunedGrid1, ilMain, InnerGrid and PrintPreviewDialog, which the
	/// base class supplies.
	/// </summary>
	public class OrderReportEditorPart : ReportEditorPart
	{
		#region WIN controlers

		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
		private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UICommand print;
		private System.Windows.Forms.Panel panel1;
		private Janus.Windows.UI.CommandBars.UICommand Print1;
		private Janus.Windows.UI.CommandBars.UICommand printPreviev1;
		private Janus.Windows.UI.CommandBars.UICommand printPreview;
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Label lblStatus;
		protected Janus.Windows.EditControls.UIComboBox cmbStatus;
		protected System.Windows.Forms.Label lblOrderCount;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		protected System.Windows.Forms.Label lblVal;
		private System.Windows.Forms.Panel pnlDiv;
		private Janus.Windows.UI.CommandBars.UICommand sep1;
		private Janus.Windows.UI.CommandBars.UICommand lblStatus2;
		private Janus.Windows.EditControls.UIComboBox cbStatus;
		private Janus.Windows.UI.CommandBars.UICommand cnStatus;
		private Janus.Windows.UI.CommandBars.UICommand Sep2;
		private Janus.Windows.UI.CommandBars.UICommand cnSpend;
		private Janus.Windows.UI.CommandBars.UICommand sep11;
		private Janus.Windows.UI.CommandBars.UICommand lblStatus1;
		private Janus.Windows.UI.CommandBars.UICommand cnStatus1;
		private Janus.Windows.UI.CommandBars.UICommand Sep21;
		private Janus.Windows.UI.CommandBars.UICommand cnSpend1;
		private DatePeriodPicker datePeriod;
		private Janus.Windows.UI.CommandBars.UICommand clmSw;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private ColumnSwitch columnSwitch1;
		protected Janus.Windows.EditControls.UICheckBox chkAllSt;
		private Janus.Windows.UI.CommandBars.UICommand AllSt;
		private Janus.Windows.UI.CommandBars.UICommand AllSt1;
		private Janus.Windows.UI.CommandBars.UICommand sep3;
		private Janus.Windows.UI.CommandBars.UICommand sep31;
		private Janus.Windows.UI.CommandBars.UICommand clmSw1;
		
		#endregion
		
		#region Fields
		/// <summary>
		/// Replaced by a new instance on every print or preview, so the one built in the
		/// constructor is not what gets printed.
		/// </summary>
		private OrderReportDocument orderReport = null;
		private DateTime minDate = DateTime.Now;
		/// <summary>
		/// Written through TotalOrdersValue, which BindControls binds to "TotalValue"; printing
		/// copies it into the report's OrdersValue.
		/// </summary>
		private double totalOrdersValue = 0;
		/// <summary>
		/// Renders the AllOrderState list into combo items through OrderStateRender.
		/// </summary>
		private IItemsCollectionFormatter orderStateFormatter =
			new ObjectToUiComboBoxItemFormatter(new OrderStateRender(),true);
		#endregion 

		#region Constructor
		public OrderReportEditorPart()
		{
			// Must run before the handler below is attached, because it creates clmSw.
			InitializeComponent();
			// Add event handler
            clmSw.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(clmSw_Click);
	
			orderReport  = new OrderReportDocument();
		}

		

		#endregion

		#region Initialize
		/// <summary>
		/// The manager owns the master commands, and the bar's commands ending in 1 refer to them
		/// by matching Key. Print, printPreview and sep1 are hidden, so the bar shows only the
		/// status label and combo, the check box, the date picker and the Columns popup.
		/// </summary>
		private void InitializeComponent()
		{   
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrderReportEditorPart));
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.uiCommandBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.Print1 = new Janus.Windows.UI.CommandBars.UICommand("Print");
            this.printPreviev1 = new Janus.Windows.UI.CommandBars.UICommand("printPreview");
            this.sep11 = new Janus.Windows.UI.CommandBars.UICommand("sep1");
            this.lblStatus1 = new Janus.Windows.UI.CommandBars.UICommand("lblStatus");
            this.cnStatus1 = new Janus.Windows.UI.CommandBars.UICommand("cnStatus");
            this.cbStatus = new Janus.Windows.EditControls.UIComboBox();
            this.sep31 = new Janus.Windows.UI.CommandBars.UICommand("sep3");
            this.AllSt1 = new Janus.Windows.UI.CommandBars.UICommand("AllSt");
            this.chkAllSt = new Janus.Windows.EditControls.UICheckBox();
            this.Sep21 = new Janus.Windows.UI.CommandBars.UICommand("Sep2");
            this.cnSpend1 = new Janus.Windows.UI.CommandBars.UICommand("cnSpend");
            this.datePeriod = new ZalmeLin.ReportManagement.DatePeriodPicker();
            this.clmSw1 = new Janus.Windows.UI.CommandBars.UICommand("clmSw");
            this.columnSwitch1 = new ZalmeLin.ReportManagement.ColumnSwitch();
            this.print = new Janus.Windows.UI.CommandBars.UICommand("Print");
            this.printPreview = new Janus.Windows.UI.CommandBars.UICommand("printPreview");
            this.sep1 = new Janus.Windows.UI.CommandBars.UICommand("sep1");
            this.lblStatus2 = new Janus.Windows.UI.CommandBars.UICommand("lblStatus");
            this.cnStatus = new Janus.Windows.UI.CommandBars.UICommand("cnStatus");
            this.Sep2 = new Janus.Windows.UI.CommandBars.UICommand("Sep2");
            this.cnSpend = new Janus.Windows.UI.CommandBars.UICommand("cnSpend");
            this.clmSw = new Janus.Windows.UI.CommandBars.UICommand("clmSw");
            this.AllSt = new Janus.Windows.UI.CommandBars.UICommand("AllSt");
            this.sep3 = new Janus.Windows.UI.CommandBars.UICommand("sep3");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlDiv = new System.Windows.Forms.Panel();
            this.lblVal = new System.Windows.Forms.Label();
            this.lblOrderCount = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmbStatus = new Janus.Windows.EditControls.UIComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).BeginInit();
            this.uiCommandBar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tunedGrid1
            // 
            this.tunedGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tunedGrid1.Location = new System.Drawing.Point(0, 56);
            this.tunedGrid1.Name = "tunedGrid1";
            this.tunedGrid1.Size = new System.Drawing.Size(728, 424);
            // 
            // ilMain
            // 
            this.ilMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilMain.ImageSize = new System.Drawing.Size(21, 20);
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandManager1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1});
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.print,
            this.printPreview,
            this.sep1,
            this.lblStatus2,
            this.cnStatus,
            this.Sep2,
            this.cnSpend,
            this.clmSw,
            this.AllSt,
            this.sep3});
            this.uiCommandManager1.ContainerControl = this;
            // Make sure the command bars store separate state data.
            this.uiCommandManager1.Id = new System.Guid("3347e48b-22d5-47b9-8a89-519506e7d1ee");
            this.uiCommandManager1.ImageList = this.ilMain;
            this.uiCommandManager1.LargeImageList = this.ilMain;
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.PopupSettings.SidebarFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.uiCommandManager1.PopupSettings.SidebarFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.uiCommandManager1.PopupSettings.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.uiCommandManager1.PopupSettings.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandManager1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandManager1.ShowQuickCustomizeMenu = false;
            this.uiCommandManager1.ShowShadowUnderMenus = false;
            this.uiCommandManager1.SmallImageSize = new System.Drawing.Size(21, 20);
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandManager1;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.TabIndex = 0;
            // 
            // uiCommandBar1
            // 
            this.uiCommandBar1.CommandManager = this.uiCommandManager1;
            this.uiCommandBar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.Print1,
            this.printPreviev1,
            this.sep11,
            this.lblStatus1,
            this.cnStatus1,
            this.sep31,
            this.AllSt1,
            this.Sep21,
            this.cnSpend1,
            this.clmSw1});
            this.uiCommandBar1.FloatingSize = new System.Drawing.Size(56, 34);
            this.uiCommandBar1.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.uiCommandBar1.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.uiCommandBar1.Key = "CommandBar1";
            this.uiCommandBar1.Location = new System.Drawing.Point(0, 0);
            this.uiCommandBar1.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
            this.uiCommandBar1.Name = "uiCommandBar1";
            this.uiCommandBar1.RowIndex = 0;
            this.uiCommandBar1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.ShowToolTips = Janus.Windows.UI.InheritableBoolean.True;
            this.uiCommandBar1.Size = new System.Drawing.Size(728, 56);
            this.uiCommandBar1.TabIndex = 0;
            this.uiCommandBar1.Text = "Tool Bar";
            this.uiCommandBar1.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.uiCommandBar1.Wrappable = Janus.Windows.UI.InheritableBoolean.True;
            // 
            // Print1
            // 
            this.Print1.Key = "Print";
            this.Print1.Name = "Print1";
            // 
            // printPreviev1
            // 
            this.printPreviev1.Key = "printPreview";
            this.printPreviev1.Name = "printPreviev1";
            // 
            // sep11
            // 
            this.sep11.Key = "sep1";
            this.sep11.Name = "sep11";
            // 
            // lblStatus1
            // 
            this.lblStatus1.Key = "lblStatus";
            this.lblStatus1.Name = "lblStatus1";
            // 
            // cnStatus1
            // 
            this.cnStatus1.Control = this.cbStatus;
            this.cnStatus1.ControlWidth = 150;
            this.cnStatus1.Key = "cnStatus";
            this.cnStatus1.Name = "cnStatus1";
            // 
            // cbStatus
            // 
            this.cbStatus.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
            this.cbStatus.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cbStatus.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(45)), ((System.Byte)(150)));
            this.cbStatus.Location = new System.Drawing.Point(42, 4);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(150, 21);
            this.cbStatus.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
            this.cbStatus.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
            this.cbStatus.TabIndex = 7;
            this.cbStatus.UseThemes = false;
            this.cbStatus.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // sep31
            // 
            this.sep31.Key = "sep3";
            this.sep31.Name = "sep31";
            // 
            // AllSt1
            // 
            this.AllSt1.Control = this.chkAllSt;
            this.AllSt1.Key = "AllSt";
            this.AllSt1.Name = "AllSt1";
            // 
            // chkAllSt
            // 
            this.chkAllSt.Location = new System.Drawing.Point(214, 3);
            this.chkAllSt.Name = "chkAllSt";
            this.chkAllSt.Size = new System.Drawing.Size(100, 23);
            this.chkAllSt.TabIndex = 19;
            this.chkAllSt.Text = "All Orders";
            this.chkAllSt.CheckedChanged += new System.EventHandler(this.chkAllSt_CheckedChanged);
            // 
            // Sep21
            // 
            this.Sep21.Key = "Sep2";
            this.Sep21.Name = "Sep21";
            // 
            // cnSpend1
            // 
            this.cnSpend1.Control = this.datePeriod;
            this.cnSpend1.ControlWidth = 390;
            this.cnSpend1.Key = "cnSpend";
            this.cnSpend1.Name = "cnSpend1";
            // 
            // datePeriod
            // 
            this.datePeriod.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.datePeriod.DateFromValue = new System.DateTime(2005, 12, 2, 0, 0, 0, 0);
            this.datePeriod.DateToValue = new System.DateTime(2005, 12, 22, 17, 8, 2, 924);
            this.datePeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.datePeriod.Location = new System.Drawing.Point(1, 32);
            this.datePeriod.Name = "datePeriod";
            this.datePeriod.ParentFrame = null;
            this.datePeriod.Size = new System.Drawing.Size(400, 21);
            this.datePeriod.TabIndex = 6;
            // 
            // clmSw1
            // 
            this.clmSw1.Control = this.columnSwitch1;
            this.clmSw1.Key = "clmSw";
            this.clmSw1.Name = "clmSw1";
            // 
            // columnSwitch1
            // 
            this.columnSwitch1.BackColor = System.Drawing.Color.White;
            this.columnSwitch1.Location = new System.Drawing.Point(256, 168);
            this.columnSwitch1.Name = "columnSwitch1";
            this.columnSwitch1.Size = new System.Drawing.Size(400, 360);
            this.columnSwitch1.TabIndex = 10;
            // 
            // print
            // 
            this.print.ImageIndex = 0;
            this.print.Key = "Print";
            this.print.Name = "Print";
            this.print.ToolTipText = "Print";
            this.print.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // printPreview
            // 
            this.printPreview.ImageIndex = 1;
            this.printPreview.Key = "printPreview";
            this.printPreview.Name = "printPreview";
            this.printPreview.ToolTipText = "Print Preview";
            this.printPreview.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // sep1
            // 
            this.sep1.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.sep1.Key = "sep1";
            this.sep1.Name = "sep1";
            this.sep1.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // lblStatus2
            // 
            this.lblStatus2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Label;
            this.lblStatus2.Key = "lblStatus";
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Text = "Status:";
            // 
            // cnStatus
            // 
            this.cnStatus.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.cnStatus.Key = "cnStatus";
            this.cnStatus.Name = "cnStatus";
            // 
            // Sep2
            // 
            this.Sep2.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.Sep2.Key = "Sep2";
            this.Sep2.Name = "Sep2";
            // 
            // cnSpend
            // 
            this.cnSpend.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.cnSpend.Control = this.datePeriod;
            this.cnSpend.ControlWidth = 400;
            this.cnSpend.Key = "cnSpend";
            this.cnSpend.Name = "cnSpend";
            // 
            // clmSw
            // 
            this.clmSw.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlPopup;
            this.clmSw.Control = this.columnSwitch1;
            this.clmSw.ControlWidth = 400;
            this.clmSw.Key = "clmSw";
            this.clmSw.Name = "clmSw";
            this.clmSw.Text = "Columns";
            // 
            // AllSt
            // 
            this.AllSt.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.AllSt.Control = this.chkAllSt;
            this.AllSt.Key = "AllSt";
            this.AllSt.Name = "AllSt";
            // 
            // sep3
            // 
            this.sep3.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.sep3.Key = "sep3";
            this.sep3.Name = "sep3";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.TabIndex = 0;
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(0, 0);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.TabIndex = 0;
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1});
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Controls.Add(this.uiCommandBar1);
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(728, 56);
            this.TopRebar1.TabIndex = 4;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Items.AddRange(new object[] {
            "tfghgdfgdf",
            "dfgfgdgfdg",
            "dfgdfg",
            "dfgdfgdgdg",
            "dfgdffdgdg"});
            this.checkedListBox1.Location = new System.Drawing.Point(1, 1);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(100, 132);
            this.checkedListBox1.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlDiv);
            this.panel1.Controls.Add(this.lblVal);
            this.panel1.Controls.Add(this.lblOrderCount);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.cmbStatus);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 480);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(728, 64);
            this.panel1.TabIndex = 5;

            // pnlDiv 
            this.pnlDiv.BackColor = Color.FromArgb(114, 152, 189);
            this.pnlDiv.Dock = DockStyle.Top;
            this.pnlDiv.Location = new Point(0, 0);
            this.pnlDiv.Name = "pnlDiv";
            this.pnlDiv.Size = new System.Drawing.Size(728, 1);
            this.pnlDiv.TabIndex = 9;
            // 
            // lblVal
            // 
            this.lblVal.BackColor = System.Drawing.Color.Transparent;
            this.lblVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblVal.Location = new System.Drawing.Point(8, 32);
            this.lblVal.Name = "lblVal";
            this.lblVal.Size = new System.Drawing.Size(568, 17);
            this.lblVal.TabIndex = 8;
            // 
            // lblOrderCount
            // 
            this.lblOrderCount.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblOrderCount.Location = new System.Drawing.Point(8, 8);
            this.lblOrderCount.Name = "lblOrderCount";
            this.lblOrderCount.Size = new System.Drawing.Size(568, 17);
            this.lblOrderCount.TabIndex = 7;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblStatus.Location = new System.Drawing.Point(592, 24);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(67, 17);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Order Status";
            this.lblStatus.Visible = false;
            // 
            // cmbStatus
            // 
            this.cmbStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbStatus.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
            this.cmbStatus.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbStatus.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.cmbStatus.Location = new System.Drawing.Point(680, 24);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(100, 21);
            this.cmbStatus.Sorted = true;
            this.cmbStatus.TabIndex = 3;
            this.cmbStatus.UseThemes = false;
            this.cmbStatus.Visible = false;
            // 
            // OrderReportEditorPart
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.columnSwitch1);
            this.Controls.Add(this.TopRebar1);
            this.Name = "OrderReportEditor";
            this.Size = new System.Drawing.Size(728, 544);
            this.Controls.SetChildIndex(this.TopRebar1, 0);
            this.Controls.SetChildIndex(this.columnSwitch1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.tunedGrid1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).EndInit();
            this.uiCommandBar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
		
		#region Bind
		/// <summary>
		/// The base bindings run first so that InnerGrid's columns exist when the column switch is
		/// given them.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls ();
			columnSwitch1.ColumnCollection = InnerGrid.grdData.RootTable.Columns;
			BindListProperty( cbStatus, "Items", "AllOrderState", orderStateFormatter); 
			BindMember( cbStatus, "SelectedValue", "SelectedOrderState");
			BindMember(chkAllSt, "Checked", "ShowAllStatuses");
			BindMember(datePeriod,"DateFromValue","DateFrom");
			BindMember(datePeriod,"DateToValue","DateTo");
			BindMember(this.lblOrderCount, "Text", "TotalOrders");
			// The target is this control itself, so the bound TotalValue lands in
			// TotalOrdersValue, where printing reads it.
			this.BindMember(this, "TotalOrdersValue", "TotalValue");
		
			base.BindMember( this.lblVal, "Text", "OrdersTotalValue");
		}
		#endregion

		#region Properties
		public DateTime MinDate
		{
			get
			{
				return this.minDate;
			}
			set
			{
				this.minDate = value;
			}
		}

		public double TotalOrdersValue
		{
			get
			{
				return totalOrdersValue;
			}
			set
			{
				totalOrdersValue = value;
			}
		}		
		#endregion
		#region Events
		private void clmSw_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Expands the toolbar instance of the popup so the column switch drops down.
			clmSw1.Expand();
		}

		private void chkAllSt_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking All Orders disables the status combo, but its SelectedOrderState binding
			// stays in place.
			cbStatus.Enabled = !chkAllSt.Checked;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Prints straight to the printer without showing a dialog; the PrintPreviewDialog only
		/// carries the document. With zero installed printers it shows no_printers_message and
		/// returns before touching the grid.
		/// </summary>
		protected override void InternalPrint()
		{
			if ( System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0 )
			{
				DialogUtils.ShowInformation ( ResourceMgr.GetRS ( this.GetType (), "no_printers_message" ) );
				return;
			}
			// Applies the column switch choices to the grid before the document captures it as
			// Body.
			columnSwitch1.MakeVisibility ( InnerGrid.grdData.RootTable.Columns  );
			orderReport  = new OrderReportDocument();
			orderReport.Font = InnerGrid.grdData.Font;
			orderReport.OrdersCount = InnerGrid.grdData.RowCount;
			orderReport.FromDate = datePeriod.DateFromValue;
			orderReport.OrdersValue = totalOrdersValue;
			orderReport.ToDate = datePeriod.DateToValue;
			orderReport.Body = InnerGrid.grdData;
			// The row count is read before this check, so an empty grid returns without printing.
			if(orderReport.OrdersCount==0)
			{
				ZalmeLin.Framework.DialogUtils.ShowInformation("#no_orders_for_printing",true);
				return;
			}
			PrintPreviewDialog pd = new PrintPreviewDialog();
			pd.Document = orderReport.GridEXPrintDocument;
			pd.Document.DefaultPageSettings.Landscape = true;
			// Autosizes the columns, then lets the SizingColumns mode fit them to the landscape
			// page.
			InnerGrid.grdData.AutoSizeColumns();
			((Janus.Windows.GridEX.GridEXPrintDocument)pd.Document).FitColumns = Janus.Windows.GridEX.FitColumnsMode.SizingColumns;
			pd.Document.DefaultPageSettings.Landscape = true;
			pd.Document.Print();
		}
		#region Overrides

		/// <summary>
		/// shows the PrintPreview dialog
		/// </summary>
		public override void InternalPrintPriview()
		{
			if ( System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0 )
			{
				DialogUtils.ShowInformation ( ResourceMgr.GetRS ( this.GetType (), "no_printers_message" ) );
				return;
			}
			columnSwitch1.MakeVisibility ( InnerGrid.grdData.RootTable.Columns  );
			orderReport  = new OrderReportDocument();
			orderReport.Font = InnerGrid.grdData.Font;
			orderReport.OrdersCount = InnerGrid.grdData.RowCount;
			orderReport.FromDate = datePeriod.DateFromValue;
			orderReport.OrdersValue = totalOrdersValue;
			orderReport.ToDate = datePeriod.DateToValue;
			orderReport.Body = InnerGrid.grdData;
			if(orderReport.OrdersCount==0)
			{
				ZalmeLin.Framework.DialogUtils.ShowInformation("#no_orders_for_printing",true);
				return;
			}
			// Reuses the base class's preview dialog; ShowDialog blocks until the user closes it.
			PrintPreviewDialog.Document = orderReport.GridEXPrintDocument;
			PrintPreviewDialog.Document.DefaultPageSettings.Landscape = true;
			InnerGrid.grdData.AutoSizeColumns();
			((Janus.Windows.GridEX.GridEXPrintDocument)PrintPreviewDialog.Document).FitColumns = Janus.Windows.GridEX.FitColumnsMode.SizingColumns;
			PrintPreviewDialog.ShowDialog();
			
		}

		/// <summary>
		/// Return ZalmeLin datetime to the local datetime.
		/// </summary>
		public DataTable Data     
		{
			get
			{
				return base.Data;
			}
			set
			{
				// Rows are changed in place in the caller's table. Each PlacedDate must hold a
				// DateTime, or the cast throws. Each value goes through ToLocalTime and then
				// OrderCatalogue's DaylightSavingTimeToLocal.
				DateTime pld;
				foreach (DataRow row in value.Rows) 
				{
					pld = (DateTime)row["PlacedDate"];
					pld = OrderCatalogue.ActiveInstance.DaylightSavingTimeToLocal(pld.ToLocalTime());
					row["PlacedDate"] = pld;
				}
				base.Data = value;
			}
		}
		#endregion
		#endregion

	}
}
