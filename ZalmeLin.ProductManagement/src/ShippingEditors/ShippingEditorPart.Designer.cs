using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement.ShippingEditors
{
	partial class ShippingEditorPart
	{
		private System.Windows.Forms.Label lblName;
		private Janus.Windows.GridEX.EditControls.EditBox txtName;
		private System.Windows.Forms.Label lblShippingType;
		private Janus.Windows.EditControls.UIComboBox cmbShippingType;
		private Janus.Windows.GridEX.EditControls.NumericEditBox numFreeOverAmountPrice;
		private Janus.Windows.UI.Tab.UITabPage tbpRegions;
		private ZalmeLin.ProductManagement.DualListFrame uctRegions;
		private Janus.Windows.UI.Tab.UITabPage tbpTaxes;
		private ZalmeLin.ProductManagement.DualListFrame uctTaxes;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Janus.Windows.EditControls.UICheckBox cbxFreeOverPrice;
		private Janus.Windows.GridEX.EditControls.NumericEditBox numBaseCost;
		private System.Windows.Forms.Label lblBaseCost;
		private System.Windows.Forms.Label lblValueRanges;
		private Janus.Windows.EditControls.UIButton btnAddRange;
		private Janus.Windows.EditControls.UIButton btnEditRange;
		private Janus.Windows.EditControls.UIButton btnDeleteRange;
		private TunedGrid tgRanges;
		private System.Windows.Forms.Panel pnlRangesButtons;
		private Janus.Windows.GridEX.EditControls.NumericEditBox numPerItemCost;
		private System.Windows.Forms.Label lblPerItemCost;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ShippingEditorPart));
            this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblShippingType = new System.Windows.Forms.Label();
            this.cmbShippingType = new Janus.Windows.EditControls.UIComboBox();
            this.numFreeOverAmountPrice = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.tbpRegions = new Janus.Windows.UI.Tab.UITabPage();
            this.uctRegions = new ZalmeLin.ProductManagement.DualListFrame();
            this.tbpTaxes = new Janus.Windows.UI.Tab.UITabPage();
            this.uctTaxes = new ZalmeLin.ProductManagement.DualListFrame();
            this.cbxFreeOverPrice = new Janus.Windows.EditControls.UICheckBox();
            this.numBaseCost = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.lblBaseCost = new System.Windows.Forms.Label();
            this.tgRanges = new TunedGrid();
            this.lblValueRanges = new System.Windows.Forms.Label();
            this.pnlRangesButtons = new System.Windows.Forms.Panel();
            this.btnAddRange = new Janus.Windows.EditControls.UIButton();
            this.btnEditRange = new Janus.Windows.EditControls.UIButton();
            this.btnDeleteRange = new Janus.Windows.EditControls.UIButton();
            this.numPerItemCost = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.lblPerItemCost = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbcControls)).BeginInit();
            this.tbcControls.SuspendLayout();
            this.tbpCommon.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.tbpRegions.SuspendLayout();
            this.tbpTaxes.SuspendLayout();
            this.pnlRangesButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcControls
            // 
            this.tbcControls.Controls.Add(this.tbpRegions);
            this.tbcControls.Controls.Add(this.tbpTaxes);
            this.tbcControls.Name = "tbcControls";
            this.tbcControls.PanelFormatStyle.BackColor = System.Drawing.Color.White;
            this.tbcControls.Size = new System.Drawing.Size(872, 562);
            this.tbcControls.TabIndex = 0;
            this.tbcControls.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.tbpRegions,
            this.tbpTaxes});
            this.tbcControls.TabsStateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(207)))), ((int)(((byte)(218)))));
            this.tbcControls.TabsStateStyles.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(57)))), ((int)(((byte)(92)))));
            this.tbcControls.TabsStateStyles.HotFormatStyle.FontUnderline = Janus.Windows.UI.TriState.True;
            this.tbcControls.TabsStateStyles.HotFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.tbcControls.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
            this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.Transparent;
            this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImage")));
            this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Fit;
            this.tbcControls.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
            this.tbcControls.TabStripFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbcControls.TabStripFormatStyle.BackgroundImage")));
            this.tbcControls.TabStripFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Center;
            this.tbcControls.Controls.SetChildIndex(this.tbpTaxes, 0);
            this.tbcControls.Controls.SetChildIndex(this.tbpRegions, 0);
            this.tbcControls.Controls.SetChildIndex(this.tbpCommon, 0);
            // 
            // tbpCommon
            // 
            this.tbpCommon.Controls.Add(this.pnlRangesButtons);
            this.tbpCommon.Controls.Add(this.lblBaseCost);
            this.tbpCommon.Controls.Add(this.lblShippingType);
            this.tbpCommon.Controls.Add(this.lblName);
            this.tbpCommon.Controls.Add(this.lblValueRanges);
            this.tbpCommon.Controls.Add(this.lblPerItemCost);
            this.tbpCommon.Controls.Add(this.numBaseCost);
            this.tbpCommon.Controls.Add(this.cbxFreeOverPrice);
            this.tbpCommon.Controls.Add(this.numFreeOverAmountPrice);
            this.tbpCommon.Controls.Add(this.cmbShippingType);
            this.tbpCommon.Controls.Add(this.txtName);
            this.tbpCommon.Controls.Add(this.tgRanges);
            this.tbpCommon.Controls.Add(this.numPerItemCost);
            this.tbpCommon.Name = "tbpCommon";
            this.tbpCommon.Size = new System.Drawing.Size(870, 539);
            this.tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
            this.tbpCommon.TabIndex = 0;
            this.tbpCommon.SizeChanged += new System.EventHandler(this.tbpCommon_SizeChanged);
            // 
            // pnlControls
            // 
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(872, 562);
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.txtName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Border;
            this.txtName.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.txtName.Location = new System.Drawing.Point(176, 13);
            this.txtName.MaxLength = 128;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(674, 21);
            this.txtName.TabIndex = 1;
            this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(116, 17);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Delivery Charge Name";
            // 
            // lblShippingType
            // 
            this.lblShippingType.AutoSize = true;
            this.lblShippingType.Location = new System.Drawing.Point(15, 47);
            this.lblShippingType.Name = "lblShippingType";
            this.lblShippingType.Size = new System.Drawing.Size(131, 17);
            this.lblShippingType.TabIndex = 2;
            this.lblShippingType.Text = "Delivery charge based on";
            // 
            // cmbShippingType
            // 
            this.cmbShippingType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbShippingType.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
            this.cmbShippingType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbShippingType.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.cmbShippingType.Location = new System.Drawing.Point(176, 45);
            this.cmbShippingType.Name = "cmbShippingType";
            this.cmbShippingType.Size = new System.Drawing.Size(674, 21);
            this.cmbShippingType.TabIndex = 3;
            this.cmbShippingType.UseThemes = false;
            // 
            // numFreeOverAmountPrice
            // 
            this.numFreeOverAmountPrice.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.numFreeOverAmountPrice.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.numFreeOverAmountPrice.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.numFreeOverAmountPrice.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.numFreeOverAmountPrice.Location = new System.Drawing.Point(440, 353);
            this.numFreeOverAmountPrice.MaxLength = 13;
            this.numFreeOverAmountPrice.Name = "numFreeOverAmountPrice";
            this.numFreeOverAmountPrice.Size = new System.Drawing.Size(104, 21);
            this.numFreeOverAmountPrice.TabIndex = 12;
            this.numFreeOverAmountPrice.Text = "0.00";
            this.numFreeOverAmountPrice.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.numFreeOverAmountPrice.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tbpRegions
            // 
            this.tbpRegions.Controls.Add(this.uctRegions);
            this.tbpRegions.Location = new System.Drawing.Point(1, 22);
            this.tbpRegions.Name = "tbpRegions";
            this.tbpRegions.Size = new System.Drawing.Size(484, 439);
            this.tbpRegions.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbpRegions.StateStyles.SelectedFormatStyle.BackgroundImage")));
            this.tbpRegions.TabIndex = 0;
            this.tbpRegions.Text = "Regions";
            // 
            // uctRegions
            // 
            this.uctRegions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uctRegions.AvailableImageIndex = -1;
            this.uctRegions.AvailableItems = new object[0];
            this.uctRegions.AvailableListCaption = "Available";
            this.uctRegions.AvailableListCaptionBackColor = System.Drawing.Color.White;
            this.uctRegions.AvailableListCaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.uctRegions.AvailableSorting = System.Windows.Forms.SortOrder.Ascending;
            this.uctRegions.BtnAddAllVisible = false;
            this.uctRegions.BtnAddVisible = false;
            this.uctRegions.BtnRemoveAllVisible = false;
            this.uctRegions.BtnRemoveVisible = false;
            this.uctRegions.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.uctRegions.CaptionHeight = 16;
            this.uctRegions.CaptionTextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.uctRegions.Images = null;
            this.uctRegions.Location = new System.Drawing.Point(14, 8);
            this.uctRegions.Name = "uctRegions";
            this.uctRegions.SelectedImageIndex = -1;
            this.uctRegions.SelectedItems = new object[0];
            this.uctRegions.SelectedListCaption = "Selected";
            this.uctRegions.SelectedListCaptionBackColor = System.Drawing.Color.White;
            this.uctRegions.SelectedListCaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.uctRegions.SelectedSorting = System.Windows.Forms.SortOrder.Ascending;
            this.uctRegions.Size = new System.Drawing.Size(454, 388);
            this.uctRegions.TabIndex = 0;
            // 
            // tbpTaxes
            // 
            this.tbpTaxes.Controls.Add(this.uctTaxes);
            this.tbpTaxes.Location = new System.Drawing.Point(1, 22);
            this.tbpTaxes.Name = "tbpTaxes";
            this.tbpTaxes.Size = new System.Drawing.Size(484, 439);
            this.tbpTaxes.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbpTaxes.StateStyles.SelectedFormatStyle.BackgroundImage")));
            this.tbpTaxes.TabIndex = 0;
            this.tbpTaxes.Text = "Taxes";
            // 
            // uctTaxes
            // 
            this.uctTaxes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uctTaxes.AvailableImageIndex = -1;
            this.uctTaxes.AvailableItems = new object[0];
            this.uctTaxes.AvailableListCaption = "Available";
            this.uctTaxes.AvailableListCaptionBackColor = System.Drawing.Color.White;
            this.uctTaxes.AvailableListCaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.uctTaxes.AvailableSorting = System.Windows.Forms.SortOrder.Ascending;
            this.uctTaxes.BtnAddAllVisible = false;
            this.uctTaxes.BtnAddVisible = false;
            this.uctTaxes.BtnRemoveAllVisible = false;
            this.uctTaxes.BtnRemoveVisible = false;
            this.uctTaxes.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.uctTaxes.CaptionHeight = 16;
            this.uctTaxes.CaptionTextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.uctTaxes.Images = null;
            this.uctTaxes.Location = new System.Drawing.Point(14, 8);
            this.uctTaxes.Name = "uctTaxes";
            this.uctTaxes.SelectedImageIndex = -1;
            this.uctTaxes.SelectedItems = new object[0];
            this.uctTaxes.SelectedListCaption = "Selected";
            this.uctTaxes.SelectedListCaptionBackColor = System.Drawing.Color.White;
            this.uctTaxes.SelectedListCaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.uctTaxes.SelectedSorting = System.Windows.Forms.SortOrder.Ascending;
            this.uctTaxes.Size = new System.Drawing.Size(454, 388);
            this.uctTaxes.TabIndex = 0;
            // 
            // cbxFreeOverPrice
            // 
            this.cbxFreeOverPrice.Checked = true;
            this.cbxFreeOverPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFreeOverPrice.Location = new System.Drawing.Point(176, 353);
            this.cbxFreeOverPrice.Name = "cbxFreeOverPrice";
            this.cbxFreeOverPrice.Size = new System.Drawing.Size(240, 23);
            this.cbxFreeOverPrice.TabIndex = 11;
            this.cbxFreeOverPrice.Text = "Free delivery if order value exceeds";
            // 
            // numBaseCost
            // 
            this.numBaseCost.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.numBaseCost.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.numBaseCost.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.numBaseCost.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.numBaseCost.Location = new System.Drawing.Point(176, 78);
            this.numBaseCost.MaxLength = 13;
            this.numBaseCost.Name = "numBaseCost";
            this.numBaseCost.Size = new System.Drawing.Size(75, 21);
            this.numBaseCost.TabIndex = 5;
            this.numBaseCost.Text = "0.00";
            this.numBaseCost.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.numBaseCost.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblBaseCost
            // 
            this.lblBaseCost.AutoSize = true;
            this.lblBaseCost.Location = new System.Drawing.Point(16, 80);
            this.lblBaseCost.Name = "lblBaseCost";
            this.lblBaseCost.Size = new System.Drawing.Size(74, 17);
            this.lblBaseCost.TabIndex = 4;
            this.lblBaseCost.Text = "Standard Cost";
            // 
            // tgRanges
            // 
            this.tgRanges.BackColor = System.Drawing.Color.White;
            this.tgRanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tgRanges.Location = new System.Drawing.Point(176, 136);
            this.tgRanges.Name = "tgRanges";
            this.tgRanges.SelectedRow = null;
            this.tgRanges.Size = new System.Drawing.Size(672, 253);
            this.tgRanges.TabIndex = 9;
            // 
            // lblValueRanges
            // 
            this.lblValueRanges.AutoSize = true;
            this.lblValueRanges.Location = new System.Drawing.Point(176, 110);
            this.lblValueRanges.Name = "lblValueRanges";
            this.lblValueRanges.Size = new System.Drawing.Size(34, 17);
            this.lblValueRanges.TabIndex = 8;
            this.lblValueRanges.Text = "Bands";
            // 
            // pnlRangesButtons
            // 
            this.pnlRangesButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRangesButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(230)))), ((int)(((byte)(239)))));
            this.pnlRangesButtons.Controls.Add(this.btnAddRange);
            this.pnlRangesButtons.Controls.Add(this.btnEditRange);
            this.pnlRangesButtons.Controls.Add(this.btnDeleteRange);
            this.pnlRangesButtons.Location = new System.Drawing.Point(176, 296);
            this.pnlRangesButtons.Name = "pnlRangesButtons";
            this.pnlRangesButtons.Size = new System.Drawing.Size(674, 40);
            this.pnlRangesButtons.TabIndex = 10;
            // 
            // btnAddRange
            // 
            this.btnAddRange.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this.btnAddRange.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.btnAddRange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddRange.Location = new System.Drawing.Point(8, 8);
            this.btnAddRange.Name = "btnAddRange";
            this.btnAddRange.ShowFocusRectangle = false;
            this.btnAddRange.Size = new System.Drawing.Size(80, 24);
            this.btnAddRange.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnAddRange.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnAddRange.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.btnAddRange.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnAddRange.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnAddRange.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.btnAddRange.TabIndex = 1;
            this.btnAddRange.Text = "Add Band";
            this.btnAddRange.UseThemes = false;
            // 
            // btnEditRange
            // 
            this.btnEditRange.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this.btnEditRange.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.btnEditRange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnEditRange.Location = new System.Drawing.Point(96, 8);
            this.btnEditRange.Name = "btnEditRange";
            this.btnEditRange.ShowFocusRectangle = false;
            this.btnEditRange.Size = new System.Drawing.Size(80, 24);
            this.btnEditRange.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnEditRange.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnEditRange.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.btnEditRange.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnEditRange.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnEditRange.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.btnEditRange.TabIndex = 2;
            this.btnEditRange.Text = "Edit Band";
            this.btnEditRange.UseThemes = false;
            // 
            // btnDeleteRange
            // 
            this.btnDeleteRange.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this.btnDeleteRange.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.btnDeleteRange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDeleteRange.Location = new System.Drawing.Point(184, 8);
            this.btnDeleteRange.Name = "btnDeleteRange";
            this.btnDeleteRange.ShowFocusRectangle = false;
            this.btnDeleteRange.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteRange.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnDeleteRange.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnDeleteRange.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.btnDeleteRange.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnDeleteRange.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnDeleteRange.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.btnDeleteRange.TabIndex = 0;
            this.btnDeleteRange.Text = "Delete Band";
            this.btnDeleteRange.UseThemes = false;
            // 
            // numPerItemCost
            // 
            this.numPerItemCost.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.numPerItemCost.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.numPerItemCost.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.numPerItemCost.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.numPerItemCost.Location = new System.Drawing.Point(392, 78);
            this.numPerItemCost.MaxLength = 13;
            this.numPerItemCost.Name = "numPerItemCost";
            this.numPerItemCost.Size = new System.Drawing.Size(75, 21);
            this.numPerItemCost.TabIndex = 7;
            this.numPerItemCost.Text = "0.00";
            this.numPerItemCost.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.numPerItemCost.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblPerItemCost
            // 
            this.lblPerItemCost.AutoSize = true;
            this.lblPerItemCost.Location = new System.Drawing.Point(280, 80);
            this.lblPerItemCost.Name = "lblPerItemCost";
            this.lblPerItemCost.Size = new System.Drawing.Size(87, 17);
            this.lblPerItemCost.TabIndex = 6;
            this.lblPerItemCost.Text = "Cost Per Product";
            // 
            // ShippingEditorPart
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(480, 500);
            this.Name = "ShippingEditorPart";
            this.Size = new System.Drawing.Size(872, 640);
            ((System.ComponentModel.ISupportInitialize)(this.tbcControls)).EndInit();
            this.tbcControls.ResumeLayout(false);
            this.tbpCommon.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.tbpRegions.ResumeLayout(false);
            this.tbpTaxes.ResumeLayout(false);
            this.pnlRangesButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
