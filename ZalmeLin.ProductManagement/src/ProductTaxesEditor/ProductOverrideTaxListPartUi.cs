/*
 * A WinForms editor that lets the user choose which taxes apply to a product by moving them
 * between two lists. The left list view shows available taxes and the right grid shows the
 * selected ones. Buttons and double-clicks pass each move to a ProductOverrideTaxListTask through
 * the framework's name-based bindings. The add, remove and edit buttons are enabled only while
 * UseOverrideTaxValues is true. Selecting a row in the grid stores that row and raises
 * CurrentSelectedTaxChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;


using Janus.Windows.GridEX;


namespace ZalmeLin.ProductManagement.ProductTaxesEditor
{

	public class ProductOverrideTaxListPartUi : BaseEditor
	{
		#region Events

		/// <summary>
		/// Raised after every grid selection change, and once at the end of BindControls.
		/// </summary>
		public event System.EventHandler CurrentSelectedTaxChanged;

		#endregion

		#region Designer component declaration

		protected Janus.Windows.EditControls.UIButton btnEditTax;
		private System.Windows.Forms.Panel pnlRangesButtons;
		private Janus.Windows.EditControls.UICheckBox cbxOverrideTaxValues;
		protected System.Windows.Forms.Label lblRightList;
		private TunedGrid tgTaxes;
		private ZalmeLin.Framework.Components.PanelWithBorder pnlSelected;
		protected System.Windows.Forms.Panel pnMoveButtons;
		protected System.Windows.Forms.Button btMoveDown;
		protected System.Windows.Forms.Button btMoveUp;
		protected System.Windows.Forms.Panel pnButtons;
		protected Janus.Windows.EditControls.UIButton btnRemoveAll;
		protected Janus.Windows.EditControls.UIButton btnRemove;
		protected Janus.Windows.EditControls.UIButton btnAdd;
		protected Janus.Windows.EditControls.UIButton btnAddAll;
		private ZalmeLin.Framework.Components.PanelWithBorder pnlAvaliable;
		protected System.Windows.Forms.Label lbRightList;
		protected System.Windows.Forms.Panel pnlCenter;
		protected ZalmeLin.Framework.Components.ListViewEx lvSelected;
		protected System.Windows.Forms.ColumnHeader chRightColumn;
		protected System.Windows.Forms.Label lblInfo;

		private System.ComponentModel.Container components = null;
		#endregion
		/// <summary>
		/// One formatter instance serves both the Items and SelectedItem bindings of the list view,
		/// so both map the same objects to list items.
		/// </summary>
		private ObjectToListViewItemFormatter listViewItemFormatter = new ObjectToListViewItemFormatter(new ProductOverrideTaxRender(), true);

		public ProductOverrideTaxListPartUi()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductOverrideTaxListPartUi));
			this.btnEditTax = new Janus.Windows.EditControls.UIButton();
			this.pnlRangesButtons = new System.Windows.Forms.Panel();
			this.lblInfo = new System.Windows.Forms.Label();
			this.cbxOverrideTaxValues = new Janus.Windows.EditControls.UICheckBox();
			this.pnlSelected = new ZalmeLin.Framework.Components.PanelWithBorder();
			this.tgTaxes = new ZalmeLin.ProductManagement.TunedGrid();
			this.lblRightList = new System.Windows.Forms.Label();
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.pnMoveButtons = new System.Windows.Forms.Panel();
			this.btMoveDown = new System.Windows.Forms.Button();
			this.btMoveUp = new System.Windows.Forms.Button();
			this.pnButtons = new System.Windows.Forms.Panel();
			this.btnRemoveAll = new Janus.Windows.EditControls.UIButton();
			this.btnAddAll = new Janus.Windows.EditControls.UIButton();
			this.btnRemove = new Janus.Windows.EditControls.UIButton();
			this.btnAdd = new Janus.Windows.EditControls.UIButton();
			this.pnlAvaliable = new ZalmeLin.Framework.Components.PanelWithBorder();
			this.lvSelected = new ZalmeLin.Framework.Components.ListViewEx();
			this.chRightColumn = new System.Windows.Forms.ColumnHeader();
			this.lbRightList = new System.Windows.Forms.Label();
			this.pnlRangesButtons.SuspendLayout();
			this.pnlSelected.SuspendLayout();
			this.pnlCenter.SuspendLayout();
			this.pnMoveButtons.SuspendLayout();
			this.pnButtons.SuspendLayout();
			this.pnlAvaliable.SuspendLayout();
			this.SuspendLayout();
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// btnEditTax
			// 
			this.btnEditTax.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnEditTax.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnEditTax.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnEditTax.Location = new System.Drawing.Point(13, 98);
			this.btnEditTax.Name = "btnEditTax";
			this.btnEditTax.ShowFocusRectangle = false;
			this.btnEditTax.Size = new System.Drawing.Size(67, 22);
			this.btnEditTax.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnEditTax.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnEditTax.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnEditTax.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnEditTax.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnEditTax.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnEditTax.TabIndex = 1;
			this.btnEditTax.Text = "Edit Tax";
			this.btnEditTax.UseThemes = false;
			// 
			// pnlRangesButtons
			// 
			this.pnlRangesButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlRangesButtons.Controls.Add(this.lblInfo);
			this.pnlRangesButtons.Controls.Add(this.cbxOverrideTaxValues);
			this.pnlRangesButtons.Controls.Add(this.btnEditTax);
			this.pnlRangesButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlRangesButtons.Location = new System.Drawing.Point(1, 407);
			this.pnlRangesButtons.Name = "pnlRangesButtons";
			this.pnlRangesButtons.Size = new System.Drawing.Size(311, 128);
			this.pnlRangesButtons.TabIndex = 21;
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo.Location = new System.Drawing.Point(13, 8);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(291, 56);
			this.lblInfo.TabIndex = 24;
			this.lblInfo.Text = "Note: {0} automatically selects what it thinks is the most appropriate tax for yo" +
				"ur website.  You may need to set-up different taxes for the different regions yo" +
				"u are selling to e.g UK, Europe, USA etc.";
			this.lblInfo.Text = String.Format(this.lblInfo.Text, ZalmeLin.Framework.FeatureSet.Features.ProductName);
			// 
			// cbxOverrideTaxValues
			// 
			this.cbxOverrideTaxValues.Location = new System.Drawing.Point(13, 68);
			this.cbxOverrideTaxValues.Name = "cbxOverrideTaxValues";
			this.cbxOverrideTaxValues.Size = new System.Drawing.Size(287, 24);
			this.cbxOverrideTaxValues.TabIndex = 0;
			this.cbxOverrideTaxValues.Text = "Use Product Specific Tax Value";
			// 
			// pnlSelected
			// 
			this.pnlSelected.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlSelected.Controls.Add(this.tgTaxes);
			this.pnlSelected.Controls.Add(this.lblRightList);
			this.pnlSelected.Controls.Add(this.pnlRangesButtons);
			this.pnlSelected.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSelected.DockPadding.All = 1;
			this.pnlSelected.Location = new System.Drawing.Point(327, 0);
			this.pnlSelected.Name = "pnlSelected";
			this.pnlSelected.Size = new System.Drawing.Size(313, 536);
			this.pnlSelected.TabIndex = 2;
			// 
			// tgTaxes
			// 
			this.tgTaxes.BackColor = System.Drawing.Color.White;
			this.tgTaxes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tgTaxes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.tgTaxes.Location = new System.Drawing.Point(1, 17);
			this.tgTaxes.Name = "tgTaxes";
			this.tgTaxes.SelectedRow = null;
			this.tgTaxes.Size = new System.Drawing.Size(311, 390);
			this.tgTaxes.TabIndex = 0;
			// 
			// lblRightList
			// 
			this.lblRightList.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblRightList.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRightList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblRightList.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblRightList.Location = new System.Drawing.Point(1, 1);
			this.lblRightList.Name = "lblRightList";
			this.lblRightList.Size = new System.Drawing.Size(311, 16);
			this.lblRightList.TabIndex = 0;
			this.lblRightList.Text = "Taxes Applicable to Product";
			this.lblRightList.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pnlCenter
			// 
			this.pnlCenter.Controls.Add(this.pnMoveButtons);
			this.pnlCenter.Controls.Add(this.pnButtons);
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlCenter.Location = new System.Drawing.Point(279, 0);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(48, 536);
			this.pnlCenter.TabIndex = 1;
			// 
			// pnMoveButtons
			// 
			this.pnMoveButtons.Controls.Add(this.btMoveDown);
			this.pnMoveButtons.Controls.Add(this.btMoveUp);
			this.pnMoveButtons.Location = new System.Drawing.Point(8, 215);
			this.pnMoveButtons.Name = "pnMoveButtons";
			this.pnMoveButtons.Size = new System.Drawing.Size(32, 75);
			this.pnMoveButtons.TabIndex = 1;
			this.pnMoveButtons.Visible = false;
			// 
			// btMoveDown
			// 
			this.btMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btMoveDown.Image")));
			this.btMoveDown.Location = new System.Drawing.Point(0, 40);
			this.btMoveDown.Name = "btMoveDown";
			this.btMoveDown.Size = new System.Drawing.Size(30, 23);
			this.btMoveDown.TabIndex = 1;
			this.btMoveDown.Visible = false;
			// 
			// btMoveUp
			// 
			this.btMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btMoveUp.Image")));
			this.btMoveUp.Location = new System.Drawing.Point(0, 10);
			this.btMoveUp.Name = "btMoveUp";
			this.btMoveUp.Size = new System.Drawing.Size(30, 23);
			this.btMoveUp.TabIndex = 0;
			this.btMoveUp.Visible = false;
			// 
			// pnButtons
			// 
			this.pnButtons.Controls.Add(this.btnRemoveAll);
			this.pnButtons.Controls.Add(this.btnAddAll);
			this.pnButtons.Controls.Add(this.btnRemove);
			this.pnButtons.Controls.Add(this.btnAdd);
			this.pnButtons.Location = new System.Drawing.Point(8, 70);
			this.pnButtons.Name = "pnButtons";
			this.pnButtons.Size = new System.Drawing.Size(32, 125);
			this.pnButtons.TabIndex = 0;
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRemoveAll.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnRemoveAll.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnRemoveAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnRemoveAll.Location = new System.Drawing.Point(0, 95);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.ShowFocusRectangle = false;
			this.btnRemoveAll.Size = new System.Drawing.Size(30, 23);
			this.btnRemoveAll.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnRemoveAll.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnRemoveAll.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnRemoveAll.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnRemoveAll.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnRemoveAll.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnRemoveAll.TabIndex = 3;
			this.btnRemoveAll.Text = "<<";
			this.btnRemoveAll.ToolTipText = "Remove all taxes";
			this.btnRemoveAll.UseThemes = false;
			// 
			// btnAddAll
			// 
			this.btnAddAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddAll.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnAddAll.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnAddAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnAddAll.Location = new System.Drawing.Point(0, 65);
			this.btnAddAll.Name = "btnAddAll";
			this.btnAddAll.ShowFocusRectangle = false;
			this.btnAddAll.Size = new System.Drawing.Size(30, 23);
			this.btnAddAll.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnAddAll.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnAddAll.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnAddAll.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnAddAll.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnAddAll.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnAddAll.TabIndex = 2;
			this.btnAddAll.Text = ">>";
			this.btnAddAll.ToolTipText = "Add all taxes";
			this.btnAddAll.UseThemes = false;
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRemove.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnRemove.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnRemove.Location = new System.Drawing.Point(0, 35);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.ShowFocusRectangle = false;
			this.btnRemove.Size = new System.Drawing.Size(30, 23);
			this.btnRemove.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnRemove.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnRemove.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnRemove.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnRemove.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnRemove.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnRemove.TabIndex = 1;
			this.btnRemove.Text = "<";
			this.btnRemove.ToolTipText = "Remove selected tax";
			this.btnRemove.UseThemes = false;
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdd.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnAdd.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnAdd.Location = new System.Drawing.Point(0, 5);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.ShowFocusRectangle = false;
			this.btnAdd.Size = new System.Drawing.Size(30, 23);
			this.btnAdd.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnAdd.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnAdd.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnAdd.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnAdd.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnAdd.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = ">";
			this.btnAdd.ToolTipText = "Add selected tax";
			this.btnAdd.UseThemes = false;
			// 
			// pnlAvaliable
			// 
			this.pnlAvaliable.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlAvaliable.Controls.Add(this.lvSelected);
			this.pnlAvaliable.Controls.Add(this.lbRightList);
			this.pnlAvaliable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAvaliable.DockPadding.All = 1;
			this.pnlAvaliable.Location = new System.Drawing.Point(0, 0);
			this.pnlAvaliable.Name = "pnlAvaliable";
			this.pnlAvaliable.Size = new System.Drawing.Size(279, 536);
			this.pnlAvaliable.TabIndex = 0;
			// 
			// lvSelected
			// 
			this.lvSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvSelected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.chRightColumn});
			this.lvSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvSelected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lvSelected.FullRowSelect = true;
			this.lvSelected.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvSelected.HideSelection = false;
			this.lvSelected.Location = new System.Drawing.Point(1, 17);
			this.lvSelected.Name = "lvSelected";
			this.lvSelected.SelectedItem = null;
			this.lvSelected.Size = new System.Drawing.Size(277, 518);
			this.lvSelected.TabIndex = 0;
			this.lvSelected.View = System.Windows.Forms.View.Details;
			this.lvSelected.DoubleClick += new System.EventHandler(this.lvSelected_DoubleClick);
			// 
			// chRightColumn
			// 
			this.chRightColumn.Text = "Column";
			this.chRightColumn.Width = 144;
			// 
			// lbRightList
			// 
			this.lbRightList.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lbRightList.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbRightList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbRightList.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lbRightList.Location = new System.Drawing.Point(1, 1);
			this.lbRightList.Name = "lbRightList";
			this.lbRightList.Size = new System.Drawing.Size(277, 16);
			this.lbRightList.TabIndex = 0;
			this.lbRightList.Text = "Avaliable Taxes";
			this.lbRightList.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ProductOverrideTaxListPartUi
			// 
			this.Controls.Add(this.pnlAvaliable);
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.pnlSelected);
			this.Name = "ProductOverrideTaxListPartUi";
			this.Size = new System.Drawing.Size(640, 536);
			this.pnlRangesButtons.ResumeLayout(false);
			this.pnlSelected.ResumeLayout(false);
			this.pnlCenter.ResumeLayout(false);
			this.pnMoveButtons.ResumeLayout(false);
			this.pnButtons.ResumeLayout(false);
			this.pnlAvaliable.ResumeLayout(false);
			this.ResumeLayout(false);
			this.tgTaxes.grdData.SelectionChanged += new System.EventHandler(this.grdData_SelectionChanged);
			this.tgTaxes.grdData.DoubleClick += new System.EventHandler(this.grdData_DoubleClick);

		}
		#endregion


		#region Binding 

		/// <summary>
		/// Binding names such as "Add" or "AvaliableTaxes" are looked up by name at run time, so
		/// renaming them breaks the binding without a compile error.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls();
			BindMember(this, "SelectedTaxes");
			BindMember(btnEditTax, "Click", "EditTax");
			BindMember(btnEditTax, "Enabled", "UseOverrideTaxValues");
			BindMember(this, "CurrentSelectedTax");
			// Model-to-control only: a user click on the check box reaches the model through the
			// ToggleUseOverrideValues event binding below.
			BindProperty(cbxOverrideTaxValues, "Checked", "UseOverrideTaxValues", PropertyBindingFlags.TransfersModelToControl);
			BindEvent(cbxOverrideTaxValues, "CheckedChanged", "ToggleUseOverrideValues", typeof (AnythingToNoArgs));
			BindMember(btnAdd, "Click", "Add");
			BindMember(btnAddAll, "Click", "AddAll");
			BindMember(btnRemove, "Click", "Remove");
			BindMember(btnRemoveAll, "Click", "RemoveAll");
			BindMember(btnAdd, "Enabled", "UseOverrideTaxValues");
			BindMember(btnAddAll, "Enabled", "UseOverrideTaxValues");
			BindMember(btnRemove, "Enabled", "UseOverrideTaxValues");
			BindMember(btnRemoveAll, "Enabled", "UseOverrideTaxValues");
			BindListProperty(lvSelected, "Items", "AvaliableTaxes", listViewItemFormatter);
			BindProperty(lvSelected, "SelectedItem", "CurrentAvaliableTax", listViewItemFormatter, PropertyBindingFlags.Bidirectional);
			
			// Sets the initial CurrentSelectedTax and raises the event once, because no
			// SelectionChanged has fired yet.
			grdData_SelectionChanged(this, new System.EventArgs());
		}

		#endregion

		/// <summary>
		/// The cast throws InvalidCastException if the control is given any other kind of task.
		/// </summary>
		private ProductOverrideTaxListTask OverrideTaxListTask
		{
			get {return (ProductOverrideTaxListTask) Task;}
		}

		[Browsable(false)]
		public DataTable SelectedTaxes
		{
			get { return (DataTable) tgTaxes.grdData.DataSource; }
			// Columns are rebuilt from the new table first, so the saved grid settings and layout
			// are applied to the new columns.
			set
			{
				tgTaxes.grdData.DataSource = value;
				tgTaxes.grdData.RetrieveStructure();
				ReadInitialGridSettings(tgTaxes.grdData, this, false, false);
				ForceRestoreLayout();

			}
		}

		/// <summary>
		/// Stores the focused row and raises the event even when the same row is focused again.
		/// </summary>
		private void grdData_SelectionChanged(object sender, System.EventArgs e)
		{
			DataRow currentRow = WinUtils.GetFocusedRow(tgTaxes.grdData);
			currentSelectedTax = currentRow;
			NotifyCurrentSelectedTaxChanged();
		}

		private System.Data.DataRow currentSelectedTax;
		public System.Data.DataRow CurrentSelectedTax
		{
			get { return currentSelectedTax; }
		}

		#region OnEvent & NotifyEvent overrides
		protected virtual void OnCurrentSelectedTaxChanged(EventArgs e)
		{
			if (CurrentSelectedTaxChanged!=null) 
				CurrentSelectedTaxChanged(this, e);
		}

		protected void NotifyCurrentSelectedTaxChanged()
		{
			OnCurrentSelectedTaxChanged(EventArgs.Empty);
		}

		protected override void OnSizeChanged(System.EventArgs e) 
		{
			base.OnSizeChanged (e);

			// A resize can arrive before InitializeComponent has created the panels.
			if (pnlCenter ==  null)
				return;

			// Splits the width left after the centre strip, e.g. (640 - 48) / 2 = 296 for the
			// right panel; the fill-docked left panel takes the rest.
			int width = (Size.Width - pnlCenter.Width) / 2;
			pnlSelected.Size = new Size(width, pnlSelected.Size.Height);

			// Centres the arrow buttons vertically, e.g. (536 - 125) / 2 = 205.
			int top = (Size.Height - pnButtons.Height)/2;
			pnButtons.Location = new Point(pnButtons.Location.X, top);

		}
	
		#endregion

		/// <summary>
		/// Double-clicking an available tax adds it, like the "&gt;" button.
		/// </summary>
		private void lvSelected_DoubleClick(object sender, System.EventArgs e)
		{
			OverrideTaxListTask.Add();
		}

		/// <summary>
		/// Double-clicking a selected tax removes it, like the "&lt;" button.
		/// </summary>
		private void grdData_DoubleClick(object sender, System.EventArgs e)
		{
			OverrideTaxListTask.Remove();		
		}

	}
}
