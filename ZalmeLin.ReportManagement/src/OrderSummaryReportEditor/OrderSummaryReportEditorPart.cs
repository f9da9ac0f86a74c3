/*
 * Shows an order summary grid and a grid of the five most purchased products for a date period,
 * and prints or previews both grids as one job. BindControls links the period picker, both grids
 * and the first document's header to data members, then attaches each grid to its own print
 * document and chains the two into a PrintDocumentUnion. Print and preview both stop if no printer
 * is installed, rewrite the page headers through AddDateToPrinting, then hand the union onward, so
 * BindControls must have run first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;

namespace ZalmeLin.ReportManagement.OrderSummaryReportEditor
{
	public class OrderSummaryReportEditorPart : BaseReportEditorPart
	{
		#region Variables

		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
		private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private System.Windows.Forms.Panel panel1;
		private Janus.Windows.UI.CommandBars.UICommand printPreviev1;
		private Janus.Windows.UI.CommandBars.UICommand printPreview;
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Label lblSpend;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private System.Windows.Forms.Panel pnlDiv;
		private Janus.Windows.GridEX.GridEXPrintDocument gridEXPrintDocument1;
		private Janus.Windows.GridEX.GridEX grid1;
		private Janus.Windows.GridEX.GridEX grid2;
		private System.Windows.Forms.Label lbl5Most;
		private Janus.Windows.UI.CommandBars.UICommand print;
		private Janus.Windows.UI.CommandBars.UICommand Print1;
		private Janus.Windows.UI.CommandBars.UICommand sep;
		private Janus.Windows.UI.CommandBars.UICommand lblFrom;
		private Janus.Windows.UI.CommandBars.UICommand cnFrom;
		private Janus.Windows.UI.CommandBars.UICommand lblTo;
		private Janus.Windows.UI.CommandBars.UICommand cnTo;
		private Janus.Windows.CalendarCombo.CalendarCombo clnFrom;
		private Janus.Windows.CalendarCombo.CalendarCombo clnTo;
		private Janus.Windows.UI.CommandBars.UICommand period2;
		private Janus.Windows.UI.CommandBars.UICommand period1;
		private DatePeriodPicker datePeriod;
		private Janus.Windows.UI.CommandBars.UICommand sep1;				
		private double totalOrdersValue = 0;

		/// <summary>
		/// Receives doc1 and doc2 in BindControls; printing and preview go through this object, not
		/// through the grids.
		/// </summary>
		private PrintDocumentUnion union = new PrintDocumentUnion();
		private GridEXPrintDocumentEx doc1 = new GridEXPrintDocumentEx();
		private GridEXPrintDocumentEx doc2 = new GridEXPrintDocumentEx();

		private System.DateTime dateFrom = DateTime.Now;
		private System.DateTime dateTo = DateTime.MinValue;
		#endregion
		public OrderSummaryReportEditorPart() : base()
		{
			InitializeComponent();			
			// Subscribed after InitializeComponent, so the handler sees a fully built command bar.
			this.Load+=new EventHandler(OrderSummaryReportEditor_Load);
		}								

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrderSummaryReportEditorPart));
			Janus.Windows.GridEX.GridEXLayout grid2_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.GridEX.GridEXLayout grid1_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
			this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.uiCommandBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.Print1 = new Janus.Windows.UI.CommandBars.UICommand("Print");
			this.printPreviev1 = new Janus.Windows.UI.CommandBars.UICommand("printPreview");
			this.sep1 = new Janus.Windows.UI.CommandBars.UICommand("sep");
			this.period1 = new Janus.Windows.UI.CommandBars.UICommand("period");
			this.datePeriod = new DatePeriodPicker();
			this.print = new Janus.Windows.UI.CommandBars.UICommand("Print");
			this.printPreview = new Janus.Windows.UI.CommandBars.UICommand("printPreview");
			this.sep = new Janus.Windows.UI.CommandBars.UICommand("sep");
			this.lblFrom = new Janus.Windows.UI.CommandBars.UICommand("lblFrom");
			this.cnFrom = new Janus.Windows.UI.CommandBars.UICommand("cnFrom");
			this.clnFrom = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.lblTo = new Janus.Windows.UI.CommandBars.UICommand("lblTo");
			this.cnTo = new Janus.Windows.UI.CommandBars.UICommand("cnTo");
			this.clnTo = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.period2 = new Janus.Windows.UI.CommandBars.UICommand("period");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.grid2 = new Janus.Windows.GridEX.GridEX();
			this.lbl5Most = new System.Windows.Forms.Label();
			this.grid1 = new Janus.Windows.GridEX.GridEX();
			this.pnlDiv = new System.Windows.Forms.Panel();
			this.lblSpend = new System.Windows.Forms.Label();
			this.gridEXPrintDocument1 = new Janus.Windows.GridEX.GridEXPrintDocument();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).BeginInit();
			this.uiCommandBar1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.TopRebar1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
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
			this.uiCommandManager1.AllowClose = ((Janus.Windows.UI.InheritableBoolean)(Janus.Windows.UI.InheritableBoolean.False));
			this.uiCommandManager1.AllowCustomize = ((Janus.Windows.UI.InheritableBoolean)(Janus.Windows.UI.InheritableBoolean.False));
			this.uiCommandManager1.BottomRebar = this.BottomRebar1;
			this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
																											this.uiCommandBar1});
			this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																									  this.print,
																									  this.printPreview,
																									  this.sep,
																									  this.lblFrom,
																									  this.cnFrom,
																									  this.lblTo,
																									  this.cnTo,
																									  this.period2});
			this.uiCommandManager1.ContainerControl = this;
			this.uiCommandManager1.Id = new System.Guid("3347e48b-22d5-47b9-8a89-519506e7d1ee");
			this.uiCommandManager1.ImageList = this.ilMain;
			this.uiCommandManager1.LeftRebar = this.LeftRebar1;
			this.uiCommandManager1.RightRebar = this.RightRebar1;
			this.uiCommandManager1.ShowAddRemoveButton = ((Janus.Windows.UI.InheritableBoolean)(Janus.Windows.UI.InheritableBoolean.False));
			this.uiCommandManager1.ShowCustomizeButton = ((Janus.Windows.UI.InheritableBoolean)(Janus.Windows.UI.InheritableBoolean.False));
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
			this.uiCommandBar1.AllowClose = ((Janus.Windows.UI.InheritableBoolean)(Janus.Windows.UI.InheritableBoolean.False));
			this.uiCommandBar1.AllowCustomize = ((Janus.Windows.UI.InheritableBoolean)(Janus.Windows.UI.InheritableBoolean.False));
			this.uiCommandBar1.CommandManager = this.uiCommandManager1;
			this.uiCommandBar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																								  this.Print1,
																								  this.printPreviev1,
																								  this.sep1,
																								  this.period1});
			this.uiCommandBar1.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
			this.uiCommandBar1.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
			this.uiCommandBar1.Key = "CommandBar1";
			this.uiCommandBar1.Location = new System.Drawing.Point(0, 0);
			this.uiCommandBar1.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
			this.uiCommandBar1.Name = "uiCommandBar1";
			this.uiCommandBar1.RowIndex = 0;
			this.uiCommandBar1.ShowAddRemoveButton = ((Janus.Windows.UI.InheritableBoolean)(Janus.Windows.UI.InheritableBoolean.False));
			this.uiCommandBar1.ShowCustomizeButton = ((Janus.Windows.UI.InheritableBoolean)(Janus.Windows.UI.InheritableBoolean.False));
			this.uiCommandBar1.ShowToolTips = ((Janus.Windows.UI.InheritableBoolean)(Janus.Windows.UI.InheritableBoolean.True));
			this.uiCommandBar1.Size = new System.Drawing.Size(728, 27);
			this.uiCommandBar1.TabIndex = 0;
			this.uiCommandBar1.Text = "CommandBar1";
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
			// sep1
			// 
			this.sep1.Key = "sep";
			this.sep1.Name = "sep1";
			// 
			// period1
			// 
			this.period1.Control = this.datePeriod;
			this.period1.Key = "period";
			this.period1.Name = "period1";
			// 
			// datePeriod
			// 
			this.datePeriod.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
			this.datePeriod.DateFromValue = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
			this.datePeriod.DateToValue = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
			this.datePeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.datePeriod.Location = new System.Drawing.Point(1, 3);
			this.datePeriod.Name = "datePeriod";
			this.datePeriod.ParentFrame = null;
			this.datePeriod.Size = new System.Drawing.Size(400, 21);
			this.datePeriod.TabIndex = 44;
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
			// sep
			// 
			this.sep.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.sep.Key = "sep";
			this.sep.Name = "sep";
			this.sep.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// lblFrom
			// 
			this.lblFrom.CommandType = Janus.Windows.UI.CommandBars.CommandType.Label;
			this.lblFrom.Key = "lblFrom";
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Text = "Period from ";
			// 
			// cnFrom
			// 
			this.cnFrom.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.cnFrom.Control = this.clnFrom;
			this.cnFrom.ControlWidth = 120;
			this.cnFrom.Key = "cnFrom";
			this.cnFrom.Name = "cnFrom";
			// 
			// clnFrom
			// 
			this.clnFrom.ButtonsStyle.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnFrom.ButtonsStyle.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			this.clnFrom.ButtonsStyle.HotFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnFrom.ButtonsStyle.HotFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			this.clnFrom.ButtonsStyle.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnFrom.ButtonsStyle.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			// 
			// clnFrom.DropDownCalendar
			// 
			this.clnFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.clnFrom.DropDownCalendar.Name = "";
			this.clnFrom.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
			this.clnFrom.DropDownCalendar.TabIndex = 0;
			this.clnFrom.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
			this.clnFrom.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(45)), ((System.Byte)(150)));
			this.clnFrom.Location = new System.Drawing.Point(75, 4);
			this.clnFrom.Name = "clnFrom";
			this.clnFrom.Size = new System.Drawing.Size(120, 21);
			this.clnFrom.TabIndex = 44;
			this.clnFrom.ThemedAreas = Janus.Windows.CalendarCombo.ThemedArea.None;
			this.clnFrom.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
			// 
			// lblTo
			// 
			this.lblTo.CommandType = Janus.Windows.UI.CommandBars.CommandType.Label;
			this.lblTo.Key = "lblTo";
			this.lblTo.Name = "lblTo";
			this.lblTo.Text = " to";
			// 
			// cnTo
			// 
			this.cnTo.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.cnTo.Control = this.clnTo;
			this.cnTo.ControlWidth = 120;
			this.cnTo.Key = "cnTo";
			this.cnTo.Name = "cnTo";
			// 
			// clnTo
			// 
			this.clnTo.ButtonsStyle.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnTo.ButtonsStyle.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			this.clnTo.ButtonsStyle.HotFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnTo.ButtonsStyle.HotFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			this.clnTo.ButtonsStyle.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnTo.ButtonsStyle.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			// 
			// clnTo.DropDownCalendar
			// 
			this.clnTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.clnTo.DropDownCalendar.Name = "";
			this.clnTo.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
			this.clnTo.DropDownCalendar.TabIndex = 0;
			this.clnTo.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
			this.clnTo.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(45)), ((System.Byte)(150)));
			this.clnTo.Location = new System.Drawing.Point(55, 4);
			this.clnTo.Name = "clnTo";
			this.clnTo.Size = new System.Drawing.Size(120, 21);
			this.clnTo.TabIndex = 45;
			this.clnTo.ThemedAreas = Janus.Windows.CalendarCombo.ThemedArea.None;
			this.clnTo.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
			// 
			// period2
			// 
			this.period2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.period2.Control = this.datePeriod;
			this.period2.ControlWidth = 400;
			this.period2.Key = "period";
			this.period2.Name = "period2";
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
			this.TopRebar1.Size = new System.Drawing.Size(728, 27);
			this.TopRebar1.TabIndex = 4;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.grid2);
			this.panel1.Controls.Add(this.lbl5Most);
			this.panel1.Controls.Add(this.grid1);
			this.panel1.Controls.Add(this.pnlDiv);
			this.panel1.Controls.Add(this.lblSpend);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 27);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(728, 517);
			this.panel1.TabIndex = 5;
			// 
			// grid2
			// 
			grid2_Layout_0.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"Column1\"><Bo" +
				"und>False</Bound><Caption>Category</Caption><EditType>NoEdit</EditType><Key>Col" +
				"umn1</Key><Position>0</Position><Width>190</Width></Column0><Column1 ID=\"Column" +
				"2\"><Bound>False</Bound><Caption>Id</Caption><EditType>NoEdit</EditType><Key>Col" +
				"umn2</Key><Position>1</Position><Width>190</Width></Column1><Column2 ID=\"Column" +
				"3\"><Bound>False</Bound><Caption>Name</Caption><EditType>NoEdit</EditType><Key>C" +
				"olumn3</Key><Position>2</Position><Width>190</Width></Column2><Column3 ID=\"Colu" +
				"mn4\"><Bound>False</Bound><Caption>Units sold</Caption><Key>Column4</Key><Positi" +
				"on>3</Position><Width>78</Width></Column3><Column4 ID=\"Column5\"><Bound>False</B" +
				"ound><Caption>Subtotal</Caption><Key>Column5</Key><Position>4</Position><Width>7" +
				"8</Width></Column4></Columns><GroupCondition ID=\"\" /><SortKeys Collection=\"true" +
				"\"><SortKey0 ID=\"SortKey0\"><ColIndex>1</ColIndex><SortOrder>Descending</SortOrde" +
				"r></SortKey0></SortKeys></RootTable></GridEXLayoutData>";
			this.grid2.AllowEdit = ((Janus.Windows.GridEX.InheritableBoolean)(Janus.Windows.GridEX.InheritableBoolean.False));
			this.grid2.ColumnAutoResize = true;
			this.grid2.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.grid2.DesignTimeLayout = grid2_Layout_0;
			this.grid2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid2.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Custom;
			this.grid2.FocusCellFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(157)), ((System.Byte)(185)), ((System.Byte)(214)));
			this.grid2.FocusCellFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid2.GridLineColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(228)), ((System.Byte)(231)));
			this.grid2.GridLines = Janus.Windows.GridEX.GridLines.Both;
			this.grid2.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
			this.grid2.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grid2.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grid2.GroupByBoxInfoFormatStyle.FontName = "Tahoma";
			this.grid2.GroupByBoxInfoFormatStyle.FontSize = 8F;
			this.grid2.GroupByBoxInfoFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grid2.GroupByBoxVisible = false;
			this.grid2.GroupIndent = 32;
			this.grid2.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
			this.grid2.GroupRowFormatStyle.BackColor = System.Drawing.Color.Silver;
			this.grid2.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseControlStyle;
			this.grid2.HeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
			this.grid2.HeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(100)), ((System.Byte)(139)));
			this.grid2.HeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grid2.HideColumnsWhenGrouped = ((Janus.Windows.GridEX.InheritableBoolean)(Janus.Windows.GridEX.InheritableBoolean.True));
			this.grid2.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.grid2.Location = new System.Drawing.Point(0, 415);
			this.grid2.Name = "grid2";
			this.grid2.RowFormatStyle.BackColor = System.Drawing.Color.White;
			this.grid2.SelectedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(205)), ((System.Byte)(234)));
			this.grid2.SelectedFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grid2.Size = new System.Drawing.Size(728, 102);
			this.grid2.TabIndex = 42;
			this.grid2.TableHeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.grid2.TableHeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grid2.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// lbl5Most
			// 
			this.lbl5Most.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lbl5Most.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl5Most.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbl5Most.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lbl5Most.Location = new System.Drawing.Point(0, 392);
			this.lbl5Most.Name = "lbl5Most";
			this.lbl5Most.Size = new System.Drawing.Size(728, 23);
			this.lbl5Most.TabIndex = 43;
			this.lbl5Most.Text = " 5 most purchased products:";
			this.lbl5Most.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grid1
			// 
			this.grid1.AllowEdit = ((Janus.Windows.GridEX.InheritableBoolean)(Janus.Windows.GridEX.InheritableBoolean.False));
			this.grid1.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
			this.grid1.ColumnAutoResize = true;
			this.grid1.ColumnSetHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grid1.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			grid1_Layout_0.LayoutString = "<GridEXLayoutData><RootTable><GroupCondition ID=\"\" /></RootTable></GridEXLayoutData" +
				">";
			this.grid1.DesignTimeLayout = grid1_Layout_0;
			this.grid1.Dock = System.Windows.Forms.DockStyle.Top;
			this.grid1.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Custom;
			this.grid1.FocusCellFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid1.GridLineColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(228)), ((System.Byte)(231)));
			this.grid1.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
			this.grid1.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
			this.grid1.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grid1.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grid1.GroupByBoxInfoFormatStyle.FontName = "Tahoma";
			this.grid1.GroupByBoxInfoFormatStyle.FontSize = 8F;
			this.grid1.GroupByBoxInfoFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grid1.GroupByBoxVisible = false;
			this.grid1.GroupIndent = 32;
			this.grid1.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
			this.grid1.GroupRowFormatStyle.BackColor = System.Drawing.Color.Silver;
			this.grid1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseControlStyle;
			this.grid1.HeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
			this.grid1.HeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(100)), ((System.Byte)(139)));
			this.grid1.HeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grid1.HideColumnsWhenGrouped = ((Janus.Windows.GridEX.InheritableBoolean)(Janus.Windows.GridEX.InheritableBoolean.True));
			this.grid1.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.grid1.Location = new System.Drawing.Point(0, 25);
			this.grid1.Name = "grid1";
			this.grid1.RowFormatStyle.BackColor = System.Drawing.Color.White;
			this.grid1.ScrollBars = Janus.Windows.GridEX.ScrollBars.None;
			this.grid1.SelectedFormatStyle.BackColor = System.Drawing.Color.Empty;
			this.grid1.SelectedFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grid1.Size = new System.Drawing.Size(728, 367);
			this.grid1.TabIndex = 41;
			this.grid1.TableHeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.grid1.TableHeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grid1.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// pnlDiv
			// 
			this.pnlDiv.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.pnlDiv.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDiv.Location = new System.Drawing.Point(0, 24);
			this.pnlDiv.Name = "pnlDiv";
			this.pnlDiv.Size = new System.Drawing.Size(728, 1);
			this.pnlDiv.TabIndex = 9;
			// 
			// lblSpend
			// 
			this.lblSpend.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblSpend.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSpend.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblSpend.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblSpend.Location = new System.Drawing.Point(0, 0);
			this.lblSpend.Name = "lblSpend";
			this.lblSpend.Size = new System.Drawing.Size(728, 24);
			this.lblSpend.TabIndex = 6;
			this.lblSpend.Text = "lblSpend";
			this.lblSpend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSpend.Visible = false;
			// 
			// OrderSummaryReportEditor
			// 
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.TopRebar1);
			this.Name = "OrderSummaryReportEditor";
			this.Size = new System.Drawing.Size(728, 544);
			this.Controls.SetChildIndex(this.TopRebar1, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).EndInit();
			this.uiCommandBar1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.TopRebar1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}

		protected override void BindControls()
		{
			base.BindControls();
			// Links the picker's from and to values to the DateFrom and DateTo members;
			// AddDateToPrinting reads the picker, not these members.
			BindMember(datePeriod, "DateFromValue", "DateFrom");
			BindMember(datePeriod, "DateToValue", "DateTo");

			BindMember(grid1, "DataSource", "SummaryOrdersData");
			BindMember(grid2, "DataSource", "Most5Data");

			BindMember(doc1, "PageHeaderRight", "Date");
			
			// Appends to whatever left header doc2 already has; AddDateToPrinting later overwrites
			// it outright.
			doc2.PageHeaderLeft = doc2.PageHeaderLeft + "\n5 most purchased products:";

			// RetrieveStructure builds columns from the bound source, so the header and gridline
			// settings are applied after it.
			grid1.RetrieveStructure();
			grid1.ColumnHeaders = InheritableBoolean.False;
			grid1.GridLines = GridLines.Horizontal;

			grid2.RetrieveStructure();
			// Sizes grid2's columns to their content once the structure exists.
			grid2.AutoSizeColumns();

			doc1.GridEX = grid1;
			doc2.GridEX = grid2;

			// SizingColumns makes each grid's columns fit the printed page width.
			doc2.FitColumns = FitColumnsMode.SizingColumns;
			doc1.FitColumns = FitColumnsMode.SizingColumns;
			
			union.FirstPrintDocument = doc1;
			union.SecondPrintDocument = doc2;
		}

		public double TotalOrdersValue
		{
			get
			{
				return totalOrdersValue;            
			}

			set
			{
				this.totalOrdersValue = value;
			}
		}

		private void OrderSummaryReportEditor_Load(object sender, EventArgs e)
		{
			// The two toggles leave Visible at its starting value and only cycle the bar through
			// hide and show.
			uiCommandBar1.Visible = !uiCommandBar1.Visible;
			uiCommandBar1.Visible = !uiCommandBar1.Visible;
		}	

		protected override void InternalPrint()
		{			
			// With zero printers the user sees an information message and nothing is sent to
			// print.
			if(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
			{
				DialogUtils.ShowInformation(ResourceMgr.GetRS(this.GetType(), "no_printers_message"));
				return;
			}
			this.AddDateToPrinting();

			union.Print();
		}		
		
		private void AddDateToPrinting()
		{
			string website = ResourceMgr.GetRS(this.GetType(), "website");
			string licenseDomain = LicenseUtils.GetLicense().Domain;

			// The dates are formatted with the current culture's default DateTime pattern, so the
			// time part is included.
			string summaryReportName = string.Format("Order Summary for the period from {0} to {1}", datePeriod.DateFromValue, datePeriod.DateToValue);

			// With website "W" and domain "D" this gives "W D", then the report title, each
			// followed by a newline.
			string header = string.Format("{0} {1}\n{2}\n", website, licenseDomain, summaryReportName);

			doc1.PageHeaderLeft = header;
			// The left header is replaced on every call, so repeated prints never stack text.
			doc2.PageHeaderLeft = "5 most purchased products:";
		}

		public override void InternalPrintPriview()
		{
			if(PrinterSettings.InstalledPrinters.Count == 0)
			{
				DialogUtils.ShowInformation(ResourceMgr.GetRS(this.GetType(), "no_printers_message"));
				return;
			}
			this.AddDateToPrinting();
			// Assigning the union shows both grids in sequence in one preview.
			PrintPreviewDialog.Document = union;
			PrintPreviewDialog.ShowDialog();
		}
	}
}
