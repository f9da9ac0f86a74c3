/*
 * A wizard page that shows parsed CSV rows in a grid and lets the user map CSV columns onto
 * product catalogue fields through nine drop-downs. BindControls wires the buttons, drop-downs and
 * grid to named members of the bound object through the UiPart binding helpers. It then sizes the
 * grid, hides its last column, moves each drop-down's last item to the top and defaults unset
 * drop-downs to NullColumn. A single SelectedValueChanged handler, shared by the drop-downs, keeps
 * each CSV column mapped to at most one field.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.EditControls;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Summary description for MatchColumnsPage.
	/// </summary>
	public class MatchColumnsPage : UiPart
	{
		private System.Windows.Forms.Label lblTitle;
		private ZalmeLin.Framework.Components.PanelEx pnlBack;
		private System.Windows.Forms.Panel pnlButtons;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnPrev;
		private Janus.Windows.EditControls.UIComboBox cmbCategory;
		private System.Windows.Forms.Label lblCategory;
		private Janus.Windows.EditControls.UIComboBox cmbPrice;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.Label lblName;
		private Janus.Windows.EditControls.UIComboBox cmbName;
		/// <summary>
		/// The nine mapping drop-downs; both the reordering loop in BindControls and the duplicate
		/// check in the change handler walk this array, so a drop-down missing from it gets
		/// neither.
		/// </summary>
		private Janus.Windows.EditControls.UIComboBox[] boxes;
		private Janus.Windows.EditControls.UIButton btnNext;
		public Janus.Windows.GridEX.GridEX grdData;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.EditControls.UIComboBox cmbId;
		private System.Windows.Forms.Label label2;
		private Janus.Windows.EditControls.UIComboBox cmbQuant;
		private System.Windows.Forms.Label label3;
		private Janus.Windows.EditControls.UIComboBox cmbWeight;
		private System.Windows.Forms.Label label4;
		private Janus.Windows.EditControls.UIComboBox cmbFeatDesc;
		private System.Windows.Forms.Label label5;
		private Janus.Windows.EditControls.UIComboBox cmbBrand;
		/// <summary>
		/// This is the brand drop-down that is placed on the panel, bound to SelectedBrandColumn
		/// and listed in boxes.
		/// </summary>
		private Janus.Windows.EditControls.UIComboBox cmBrand;
		private System.Windows.Forms.Panel pnlGridBorder;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.Windows.Forms.Label lblInfo1;
		protected System.Windows.Forms.Label lblInfo2;
		/// <summary>
		/// Marks a field as not mapped; it is set only through NullColumn, unset drop-downs default
		/// to it and clashing drop-downs are reset to it.
		/// </summary>
		private System.Data.DataColumn nullColumn;
		private System.Windows.Forms.Label label6;
		private Janus.Windows.EditControls.UIComboBox cmbShortDesc;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// One instance serves as both the list formatter and, cast to IViewFormatter, the
		/// selection formatter for every drop-down.
		/// </summary>
		protected ZalmeLin.Framework.Binding.IItemsCollectionFormatter formatter =
				new ObjectToUiComboBoxItemFormatter(true);

		public MatchColumnsPage()
		{
			InitializeComponent();

			this.grdData.RetrieveStructure();
			boxes = new UIComboBox[] { cmbCategory,cmbPrice, cmbName, cmbId,
										cmbQuant, cmbWeight, cmbFeatDesc, cmbShortDesc,
										cmBrand };
			// The root table shows the "scvData" member of whatever data source BindControls
			// assigns to the grid.
			this.grdData.RootTable.DataMember = "scvData";
			this.Text = "Import Products";
		}

		protected override void BindControls ()
		{
			// Next, Previous and Cancel clicks are routed to the bound object's NextStep, PrevStep
			// and Exit members.
			BindMember(btnNext, "Click", "NextStep");
			BindMember(this, "NullColumn");
			BindMember(btnPrev, "Click", "PrevStep");
			BindMember(btnCancel, "Click", "Exit");
			// Every drop-down lists the same CsvColumns items and writes its choice to its own
			// Selected... property.
			BindListProperty(cmbCategory, "Items", "CsvColumns", formatter);
			BindProperty(cmbCategory, "SelectedItem", "SelectedCategoryColumn", (IViewFormatter)formatter);
			BindListProperty(cmbPrice, "Items", "CsvColumns", formatter);
			BindProperty(cmbPrice, "SelectedItem", "SelectedPriceColumn", (IViewFormatter)formatter);
			BindListProperty(cmbName, "Items", "CsvColumns", formatter);
			BindProperty(cmbName, "SelectedItem", "SelectedProductName", (IViewFormatter)formatter);
			BindListProperty(cmbId, "Items", "CsvColumns", formatter);
			BindProperty(cmbId, "SelectedItem", "SelectedIdColumn", (IViewFormatter)formatter);
			BindListProperty(cmbQuant, "Items", "CsvColumns", formatter);
			BindProperty(cmbQuant, "SelectedItem", "SelectedQuantColumn", (IViewFormatter)formatter);
			BindListProperty(cmbWeight, "Items", "CsvColumns", formatter);
			BindProperty(cmbWeight, "SelectedItem", "SelectedWeightColumn", (IViewFormatter)formatter);
			BindListProperty(cmbFeatDesc, "Items", "CsvColumns", formatter);
			BindProperty(cmbFeatDesc, "SelectedItem", "SelectedDescColumn", (IViewFormatter)formatter);
			BindListProperty(cmbShortDesc, "Items", "CsvColumns", formatter);
			BindProperty(cmbShortDesc, "SelectedItem", "SelectedShortDescColumn", (IViewFormatter)formatter);
			BindListProperty(cmBrand, "Items", "CsvColumns", formatter);
			BindProperty(cmBrand, "SelectedItem", "SelectedBrandColumn", (IViewFormatter)formatter);
			BindMember(this.grdData, "DataSource", "ScvData");

			// We need to call RetrieveStructure before AutoSizeColumns so we have 
			// something to size and so that it has already added any columns from the
			// Xml structure so they too can be sized.
			grdData.RetrieveStructure();
			grdData.ColumnAutoResize = true;
			grdData.AutoSizeColumns();

			/*
			** hide the last column - we added it so we know what fields
			** in the grid are empty.
			*/
			if (this.grdData.RootTable.Columns.Count > 0)
			{
				this.grdData.RootTable.Columns[this.grdData.RootTable.Columns.Count-1].Visible = false;
			}

			/*
			** Now set the default sizes (so scroll bars appear if necessary)
			*/
			grdData.ColumnAutoResize = false;
			// Turning ColumnAutoResize off first is what lets these fixed 100-pixel widths stand
			// instead of being stretched to fit.
			foreach (GridEXColumn col in grdData.RootTable.Columns)
				col.Width = 100;

			/*
			** Add a null item as the first item and set it to the default.
			** This will also avoid the problem of one column behaving weirdly
			** if it is set to the last column as the default.
			*/
			foreach (UIComboBox box in boxes)
			{
				// Copies the items, then rotates the last one to the front, e.g. A, B, C, N
				// becomes N, A, B, C; an empty list is left empty.
				ArrayList col = new ArrayList();
				for (int i = 0; i < box.Items.Count; i++)
					col.Add(box.Items[i]);

				if (col.Count > 0)
				{
					box.Items.Clear();
					object temp = col[col.Count-1];
					col.RemoveAt(col.Count-1);
					col.Insert(0, temp);
				}
				// ToArray throws InvalidCastException if any item is not a UIComboBoxItem.
				box.Items.AddRange((UIComboBoxItem[])col.ToArray(typeof(UIComboBoxItem)));

				/*
				** Cant do this if it has already been set by the user
				*/
				if (box.SelectedValue == null)
					box.SelectedValue = nullColumn;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only components is disposed here; the child controls are handled by base.Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			Janus.Windows.GridEX.GridEXLayout grdData_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			this.pnlBack = new ZalmeLin.Framework.Components.PanelEx();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbShortDesc = new Janus.Windows.EditControls.UIComboBox();
			this.lblInfo2 = new System.Windows.Forms.Label();
			this.lblInfo1 = new System.Windows.Forms.Label();
			this.pnlGridBorder = new System.Windows.Forms.Panel();
			this.grdData = new Janus.Windows.GridEX.GridEX();
			this.cmBrand = new Janus.Windows.EditControls.UIComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbFeatDesc = new Janus.Windows.EditControls.UIComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbWeight = new Janus.Windows.EditControls.UIComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbQuant = new Janus.Windows.EditControls.UIComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbId = new Janus.Windows.EditControls.UIComboBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblPrice = new System.Windows.Forms.Label();
			this.lblCategory = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnPrev = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.btnNext = new Janus.Windows.EditControls.UIButton();
			this.lblTitle = new System.Windows.Forms.Label();
			this.cmbCategory = new Janus.Windows.EditControls.UIComboBox();
			this.cmbName = new Janus.Windows.EditControls.UIComboBox();
			this.cmbPrice = new Janus.Windows.EditControls.UIComboBox();
			this.cmbBrand = new Janus.Windows.EditControls.UIComboBox();
			this.pnlBack.SuspendLayout();
			this.pnlGridBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBack
			// 
			this.pnlBack.BackColor = System.Drawing.Color.White;
			this.pnlBack.BackgroundImageLayout = ZalmeLin.Framework.Components.BackgroundImageLayout.Stretch;
			this.pnlBack.Controls.Add(this.label6);
			this.pnlBack.Controls.Add(this.cmbShortDesc);
			this.pnlBack.Controls.Add(this.lblInfo2);
			this.pnlBack.Controls.Add(this.lblInfo1);
			this.pnlBack.Controls.Add(this.pnlGridBorder);
			this.pnlBack.Controls.Add(this.cmBrand);
			this.pnlBack.Controls.Add(this.label5);
			this.pnlBack.Controls.Add(this.label4);
			this.pnlBack.Controls.Add(this.cmbFeatDesc);
			this.pnlBack.Controls.Add(this.label3);
			this.pnlBack.Controls.Add(this.cmbWeight);
			this.pnlBack.Controls.Add(this.label2);
			this.pnlBack.Controls.Add(this.cmbQuant);
			this.pnlBack.Controls.Add(this.label1);
			this.pnlBack.Controls.Add(this.cmbId);
			this.pnlBack.Controls.Add(this.lblName);
			this.pnlBack.Controls.Add(this.lblPrice);
			this.pnlBack.Controls.Add(this.lblCategory);
			this.pnlBack.Controls.Add(this.pnlButtons);
			this.pnlBack.Controls.Add(this.lblTitle);
			this.pnlBack.Controls.Add(this.cmbCategory);
			this.pnlBack.Controls.Add(this.cmbName);
			this.pnlBack.Controls.Add(this.cmbPrice);
			this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBack.ImageLocation = new System.Drawing.Point(0, 0);
			this.pnlBack.ImageTruncationSize = new System.Drawing.Size(0, 0);
			this.pnlBack.Location = new System.Drawing.Point(0, 0);
			this.pnlBack.Name = "pnlBack";
			this.pnlBack.Size = new System.Drawing.Size(650, 570);
			this.pnlBack.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label6.Location = new System.Drawing.Point(17, 472);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 17);
			this.label6.TabIndex = 56;
			this.label6.Text = "Short Description";
			// 
			// cmbShortDesc
			// 
			this.cmbShortDesc.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmbShortDesc.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbShortDesc.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbShortDesc.Location = new System.Drawing.Point(176, 472);
			this.cmbShortDesc.MaxDropDownItems = 12;
			this.cmbShortDesc.Name = "cmbShortDesc";
			this.cmbShortDesc.Size = new System.Drawing.Size(456, 21);
			this.cmbShortDesc.TabIndex = 55;
			this.cmbShortDesc.UseThemes = false;
			this.cmbShortDesc.SelectedValueChanged += new System.EventHandler(this.cmbName_SelectedValueChanged);
			// 
			// lblInfo2
			// 
			this.lblInfo2.BackColor = System.Drawing.Color.Transparent;
			this.lblInfo2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo2.Location = new System.Drawing.Point(17, 260);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.Size = new System.Drawing.Size(616, 28);
			this.lblInfo2.TabIndex = 54;
			this.lblInfo2.Text = "The Product Catalogue has defined fields. Please indicate which of your data colu" +
				"mns relate to the Product Catalogue fields. Please note data columns that are no" +
				"t linked with a Product Catalogue field will not be imported.";
			this.lblInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblInfo1
			// 
			this.lblInfo1.BackColor = System.Drawing.Color.Transparent;
			this.lblInfo1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo1.Location = new System.Drawing.Point(17, 48);
			this.lblInfo1.Name = "lblInfo1";
			this.lblInfo1.Size = new System.Drawing.Size(616, 32);
			this.lblInfo1.TabIndex = 53;
			this.lblInfo1.Text = "Your product data can be seen in the grid.  If no data is showing or has incorrec" +
				"t formatting, please click \'Previous\' and reselect how data is separated in your" +
				" file.";
			// 
			// pnlGridBorder
			// 
			this.pnlGridBorder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.pnlGridBorder.Controls.Add(this.grdData);
			this.pnlGridBorder.DockPadding.All = 1;
			this.pnlGridBorder.Location = new System.Drawing.Point(16, 84);
			this.pnlGridBorder.Name = "pnlGridBorder";
			this.pnlGridBorder.Size = new System.Drawing.Size(616, 152);
			this.pnlGridBorder.TabIndex = 31;
			// 
			// grdData
			// 
			this.grdData.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grdData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grdData.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
			this.grdData.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			grdData_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><GroupCondition ID=\"\" /></RootTable></GridEXLayoutDat" +
				"a>";
			this.grdData.DesignTimeLayout = grdData_DesignTimeLayout;
			this.grdData.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
			this.grdData.FocusCellFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(157)), ((System.Byte)(185)), ((System.Byte)(214)));
			this.grdData.FocusCellFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grdData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grdData.GridLineColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(228)), ((System.Byte)(231)));
			this.grdData.GridLines = Janus.Windows.GridEX.GridLines.Both;
			this.grdData.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
			this.grdData.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grdData.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grdData.GroupByBoxInfoFormatStyle.FontName = "Tahoma";
			this.grdData.GroupByBoxInfoFormatStyle.FontSize = 8F;
			this.grdData.GroupByBoxInfoFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grdData.GroupByBoxVisible = false;
			this.grdData.GroupIndent = 32;
			this.grdData.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
			this.grdData.GroupRowFormatStyle.BackColor = System.Drawing.Color.Silver;
			this.grdData.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook;
			this.grdData.HeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Standard;
			this.grdData.HeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(100)), ((System.Byte)(139)));
			this.grdData.HeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grdData.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grdData.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
			this.grdData.Location = new System.Drawing.Point(1, 1);
			this.grdData.Name = "grdData";
			this.grdData.RowFormatStyle.BackColor = System.Drawing.Color.White;
			this.grdData.SelectedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(205)), ((System.Byte)(234)));
			this.grdData.SelectedFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grdData.Size = new System.Drawing.Size(614, 150);
			this.grdData.TabIndex = 17;
			this.grdData.TableHeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.grdData.TableHeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grdData.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// cmBrand
			// 
			this.cmBrand.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmBrand.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmBrand.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmBrand.Location = new System.Drawing.Point(176, 496);
			this.cmBrand.MaxDropDownItems = 12;
			this.cmBrand.Name = "cmBrand";
			this.cmBrand.Size = new System.Drawing.Size(456, 21);
			this.cmBrand.TabIndex = 29;
			this.cmBrand.UseThemes = false;
			this.cmBrand.SelectedValueChanged += new System.EventHandler(this.cmbName_SelectedValueChanged);
			// 
			// label5
			// 
			this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label5.Location = new System.Drawing.Point(16, 496);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 17);
			this.label5.TabIndex = 28;
			this.label5.Text = "Brand";
			// 
			// label4
			// 
			this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label4.Location = new System.Drawing.Point(16, 448);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 17);
			this.label4.TabIndex = 26;
			this.label4.Text = "Featured Description";
			// 
			// cmbFeatDesc
			// 
			this.cmbFeatDesc.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmbFeatDesc.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbFeatDesc.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbFeatDesc.Location = new System.Drawing.Point(176, 448);
			this.cmbFeatDesc.MaxDropDownItems = 12;
			this.cmbFeatDesc.Name = "cmbFeatDesc";
			this.cmbFeatDesc.Size = new System.Drawing.Size(456, 21);
			this.cmbFeatDesc.TabIndex = 25;
			this.cmbFeatDesc.UseThemes = false;
			this.cmbFeatDesc.SelectedValueChanged += new System.EventHandler(this.cmbName_SelectedValueChanged);
			// 
			// label3
			// 
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Location = new System.Drawing.Point(16, 424);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 17);
			this.label3.TabIndex = 24;
			this.label3.Text = "Weight";
			// 
			// cmbWeight
			// 
			this.cmbWeight.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmbWeight.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbWeight.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbWeight.Location = new System.Drawing.Point(176, 424);
			this.cmbWeight.MaxDropDownItems = 12;
			this.cmbWeight.Name = "cmbWeight";
			this.cmbWeight.Size = new System.Drawing.Size(456, 21);
			this.cmbWeight.TabIndex = 23;
			this.cmbWeight.UseThemes = false;
			this.cmbWeight.SelectedValueChanged += new System.EventHandler(this.cmbName_SelectedValueChanged);
			// 
			// label2
			// 
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Location = new System.Drawing.Point(16, 400);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 17);
			this.label2.TabIndex = 22;
			this.label2.Text = "Quantity in stock";
			// 
			// cmbQuant
			// 
			this.cmbQuant.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmbQuant.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbQuant.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbQuant.Location = new System.Drawing.Point(176, 400);
			this.cmbQuant.MaxDropDownItems = 12;
			this.cmbQuant.Name = "cmbQuant";
			this.cmbQuant.Size = new System.Drawing.Size(456, 21);
			this.cmbQuant.TabIndex = 21;
			this.cmbQuant.UseThemes = false;
			this.cmbQuant.SelectedValueChanged += new System.EventHandler(this.cmbName_SelectedValueChanged);
			// 
			// label1
			// 
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Location = new System.Drawing.Point(16, 304);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 17);
			this.label1.TabIndex = 20;
			this.label1.Text = "Product Id";
			// 
			// cmbId
			// 
			this.cmbId.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmbId.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbId.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbId.Location = new System.Drawing.Point(176, 304);
			this.cmbId.MaxDropDownItems = 12;
			this.cmbId.Name = "cmbId";
			this.cmbId.Size = new System.Drawing.Size(456, 21);
			this.cmbId.TabIndex = 19;
			this.cmbId.UseThemes = false;
			this.cmbId.SelectedValueChanged += new System.EventHandler(this.cmbName_SelectedValueChanged);
			// 
			// lblName
			// 
			this.lblName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblName.Location = new System.Drawing.Point(16, 328);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(152, 17);
			this.lblName.TabIndex = 16;
			this.lblName.Text = "Product Name (required)";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPrice
			// 
			this.lblPrice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPrice.Location = new System.Drawing.Point(16, 352);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(136, 17);
			this.lblPrice.TabIndex = 14;
			this.lblPrice.Text = "Price (required)";
			// 
			// lblCategory
			// 
			this.lblCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCategory.Location = new System.Drawing.Point(16, 376);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(152, 17);
			this.lblCategory.TabIndex = 12;
			this.lblCategory.Text = "Category";
			this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlButtons.Controls.Add(this.btnPrev);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 530);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(650, 40);
			this.pnlButtons.TabIndex = 7;
			// 
			// btnPrev
			// 
			this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrev.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnPrev.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnPrev.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnPrev.Location = new System.Drawing.Point(364, 10);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(80, 20);
			this.btnPrev.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnPrev.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnPrev.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnPrev.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnPrev.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnPrev.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnPrev.TabIndex = 2;
			this.btnPrev.Text = "< Previous";
			this.btnPrev.UseThemes = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnCancel.Location = new System.Drawing.Point(557, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 20);
			this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseThemes = false;
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnNext.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnNext.Location = new System.Drawing.Point(454, 10);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 20);
			this.btnNext.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnNext.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnNext.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnNext.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnNext.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnNext.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnNext.TabIndex = 0;
			this.btnNext.Text = "Next >";
			this.btnNext.UseThemes = false;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(650, 38);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Select Product Catalogue Fields";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbCategory
			// 
			this.cmbCategory.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmbCategory.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbCategory.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbCategory.Location = new System.Drawing.Point(176, 376);
			this.cmbCategory.MaxDropDownItems = 12;
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(456, 21);
			this.cmbCategory.TabIndex = 11;
			this.cmbCategory.UseThemes = false;
			this.cmbCategory.SelectedValueChanged += new System.EventHandler(this.cmbName_SelectedValueChanged);
			// 
			// cmbName
			// 
			this.cmbName.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmbName.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbName.Location = new System.Drawing.Point(176, 328);
			this.cmbName.MaxDropDownItems = 12;
			this.cmbName.Name = "cmbName";
			this.cmbName.Size = new System.Drawing.Size(456, 21);
			this.cmbName.TabIndex = 15;
			this.cmbName.UseThemes = false;
			this.cmbName.SelectedValueChanged += new System.EventHandler(this.cmbName_SelectedValueChanged);
			// 
			// cmbPrice
			// 
			this.cmbPrice.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmbPrice.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbPrice.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbPrice.Location = new System.Drawing.Point(176, 352);
			this.cmbPrice.MaxDropDownItems = 12;
			this.cmbPrice.Name = "cmbPrice";
			this.cmbPrice.Size = new System.Drawing.Size(456, 21);
			this.cmbPrice.TabIndex = 13;
			this.cmbPrice.UseThemes = false;
			this.cmbPrice.SelectedValueChanged += new System.EventHandler(this.cmbName_SelectedValueChanged);
			// 
			// cmbBrand
			// 
			this.cmbBrand.Location = new System.Drawing.Point(0, 0);
			this.cmbBrand.Name = "cmbBrand";
			this.cmbBrand.Size = new System.Drawing.Size(176, 20);
			this.cmbBrand.TabIndex = 0;
			// 
			// MatchColumnsPage
			// 
			this.Controls.Add(this.pnlBack);
			this.Name = "MatchColumnsPage";
			this.Size = new System.Drawing.Size(650, 570);
			this.pnlBack.ResumeLayout(false);
			this.pnlGridBorder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Methods

		/// <summary>
		//flips null if user changes other than null out to something else
		/// </summary>
		private void cmbName_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// The comparisons below use reference equality on object, so a clash is found only
			// when two drop-downs hold the same item object.
			object sel = ((UIComboBox)sender).SelectedValue;

			// If the default null has been selected by default, do nothing
			if (sel == nullColumn) return;

			// We don't want the user to link more than 1 thing with the same column,
			// so if the box is set to something else, but the new box is trying to be linked
			// with the same thing, then the user gets the default nullColumn instead.
			foreach (UIComboBox box in boxes)
			{
				// Example: Price holds column "Cost" and the user picks "Cost" for Weight, so
				// Price is reset to nullColumn.
				object x = box.SelectedValue;
				if (box != sender && x == sel)
					box.SelectedValue = nullColumn;
			}
		}
		#endregion
		#region Properties

		/// <summary>
		/// Read as the not-mapped value by BindControls and the change handler; BindControls binds
		/// it as a member of the bound object.
		/// </summary>
		public System.Data.DataColumn NullColumn
		{
			get { return nullColumn; }
			set { nullColumn = value; }
		}
		#endregion
	}
}
