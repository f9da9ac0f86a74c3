namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	using System.ComponentModel;
	using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using Janus.Windows.EditControls;
    using Janus.Windows.ExplorerBar;
    using ZalmeLin.Framework.Components;
    using ZalmeLin.Framework.EditFlow;

	/// <summary>
	/// Summary description for CustomizeTemplateStylesPartRight.
	/// </summary>
	public class CustomizeTemplateStylesPartRight : ZalmeLin.Framework.EditFlow.UiPart
	{
        private global::Janus.Windows.ExplorerBar.ExplorerBar explorerBar1;
        private global::Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl2;
        protected global::System.Windows.Forms.Label label1;
        protected global::System.Windows.Forms.Label lblFontFamily;
        protected global::System.Windows.Forms.Label label2;
        protected global::Janus.Windows.EditControls.UIComboBox cmbFontSize;
        protected global::System.Windows.Forms.Label lblFontSize;
        protected global::Janus.Windows.EditControls.UIComboBox cmbFont;
        private global::Janus.Windows.EditControls.UIColorButton cmBackColor;
        private global::Janus.Windows.EditControls.UIColorButton cmColor;
        private global::Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl1;
		private ZalmeLin.Framework.Components.TunedLinkLabelEx lnkColorCheme;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CustomizeTemplateStylesPartRight()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
            for (int size = 6; size < 31; size++)
                cmbFontSize.Items.Add(size + " px",size+"px");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomizeTemplateStylesPartRight));
            Janus.Windows.EditControls.UIComboBoxItem uic1 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic2 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic3 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic4 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic5 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic6 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic7 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic8 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic9 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic10 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic11 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic12 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic13 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic14 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic15 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic16 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic17 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uic18 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.ExplorerBar.ExplorerBarGroup WebsiteActions = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup ColorSchemes = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            this.explorerBarContainerControl1 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.lnkColorCheme = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
            this.explorerBarContainerControl2 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFontFamily = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFontSize = new Janus.Windows.EditControls.UIComboBox();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.cmbFont = new Janus.Windows.EditControls.UIComboBox();
            this.cmBackColor = new Janus.Windows.EditControls.UIColorButton();
            this.cmColor = new Janus.Windows.EditControls.UIColorButton();
            this.explorerBar1 = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.explorerBarContainerControl1.SuspendLayout();
            this.explorerBarContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.explorerBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // explorerBarContainerControl1
            // 
            this.explorerBarContainerControl1.Controls.Add(this.lnkColorCheme);
            this.explorerBarContainerControl1.Location = new System.Drawing.Point(7, 26);
            this.explorerBarContainerControl1.Name = "explorerBarContainerControl1";
            this.explorerBarContainerControl1.Size = new System.Drawing.Size(290, 49);
            this.explorerBarContainerControl1.TabIndex = 2;
            // 
            // lnkColorCheme
            // 
            this.lnkColorCheme.ActiveLinkColor = System.Drawing.Color.Red;
            this.lnkColorCheme.AutoSize = true;
            this.lnkColorCheme.BackColor = System.Drawing.Color.Transparent;
            this.lnkColorCheme.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(28)))), ((int)(((byte)(43)))));
            this.lnkColorCheme.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lnkColorCheme.ForeColor = System.Drawing.Color.White;
            this.lnkColorCheme.Image = ((System.Drawing.Image)(resources.GetObject("lnkColorCheme.Image")));
            this.lnkColorCheme.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
            this.lnkColorCheme.ImageSize = new System.Drawing.Size(16, 16);
            this.lnkColorCheme.ImageTextSpacing = 3;
            this.lnkColorCheme.LinkArea = new System.Windows.Forms.LinkArea(0, 20);
            this.lnkColorCheme.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.lnkColorCheme.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(97)))), ((int)(((byte)(154)))));
            this.lnkColorCheme.LinkText = "Change Colour Scheme";
            this.lnkColorCheme.Location = new System.Drawing.Point(8, 16);
            this.lnkColorCheme.Name = "lnkColorCheme";
            this.lnkColorCheme.Size = new System.Drawing.Size(139, 17);
            this.lnkColorCheme.TabIndex = 2;
            this.lnkColorCheme.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
            this.lnkColorCheme.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            // 
            // explorerBarContainerControl2
            // 
            this.explorerBarContainerControl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.explorerBarContainerControl2.Controls.Add(this.label1);
            this.explorerBarContainerControl2.Controls.Add(this.lblFontFamily);
            this.explorerBarContainerControl2.Controls.Add(this.label2);
            this.explorerBarContainerControl2.Controls.Add(this.cmbFontSize);
            this.explorerBarContainerControl2.Controls.Add(this.lblFontSize);
            this.explorerBarContainerControl2.Controls.Add(this.cmbFont);
            this.explorerBarContainerControl2.Controls.Add(this.cmBackColor);
            this.explorerBarContainerControl2.Controls.Add(this.cmColor);
            this.explorerBarContainerControl2.Location = new System.Drawing.Point(7, 106);
            this.explorerBarContainerControl2.Name = "explorerBarContainerControl2";
            this.explorerBarContainerControl2.Size = new System.Drawing.Size(290, 150);
            this.explorerBarContainerControl2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 17);
            this.label1.TabIndex = 109;
            this.label1.Text = "Colour:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFontFamily
            // 
            this.lblFontFamily.AutoSize = true;
            this.lblFontFamily.Location = new System.Drawing.Point(8, 18);
            this.lblFontFamily.Name = "lblFontFamily";
            this.lblFontFamily.Size = new System.Drawing.Size(66, 17);
            this.lblFontFamily.TabIndex = 107;
            this.lblFontFamily.Text = "Font Family:";
            this.lblFontFamily.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 17);
            this.label2.TabIndex = 110;
            this.label2.Text = "Back Colour:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFontSize.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
            this.cmbFontSize.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbFontSize.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.cmbFontSize.Location = new System.Drawing.Point(88, 48);
            this.cmbFontSize.Name = "cmbFontSize";
            this.cmbFontSize.Size = new System.Drawing.Size(192, 21);
            this.cmbFontSize.TabIndex = 2;
            this.cmbFontSize.UseThemes = false;
            // 
            // lblFontSize
            // 
            this.lblFontSize.AutoSize = true;
            this.lblFontSize.Location = new System.Drawing.Point(8, 50);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(54, 17);
            this.lblFontSize.TabIndex = 108;
            this.lblFontSize.Text = "Font Size:";
            this.lblFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbFont
            // 
            this.cmbFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFont.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
            this.cmbFont.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbFont.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            uic1.FormatStyle.Alpha = 0;
            uic1.Text = "Arial";
            uic1.Value = "Arial";
            uic2.FormatStyle.Alpha = 0;
            uic2.Text = "Helvetica";
            uic2.Value = "Helvetica";
            uic3.FormatStyle.Alpha = 0;
            uic3.Text = "Times";
            uic3.Value = "Times";
            uic4.FormatStyle.Alpha = 0;
            uic4.Text = "Times New Roman";
            uic4.Value = "Times New Roman";
            uic5.FormatStyle.Alpha = 0;
            uic5.Text = "Courier";
            uic5.Value = "Courier";
            uic6.FormatStyle.Alpha = 0;
            uic6.Text = "Courier New";
            uic6.Value = "Courier New";
            uic7.FormatStyle.Alpha = 0;
            uic7.Text = "Verdana";
            uic7.Value = "Verdana";
            uic8.FormatStyle.Alpha = 0;
            uic8.Text = "Tahoma";
            uic8.Value = "Tahoma";
            uic9.FormatStyle.Alpha = 0;
            uic9.Text = "Arial Black";
            uic9.Value = "Arial Black";
            uic10.FormatStyle.Alpha = 0;
            uic10.Text = "Comic Sans MS";
            uic10.Value = "Comic Sans MS";
            uic11.FormatStyle.Alpha = 0;
            uic11.Text = "Impact";
            uic11.Value = "Impact";
            uic12.FormatStyle.Alpha = 0;
            uic12.Text = "Avant Garde";
            uic12.Value = "Avant Garde";
            uic13.FormatStyle.Alpha = 0;
            uic13.Text = "Georgia";
            uic13.Value = "Georgia";
            uic14.FormatStyle.Alpha = 0;
            uic14.Text = "Palatino";
            uic14.Value = "Palatino";
            uic15.FormatStyle.Alpha = 0;
            uic15.Text = "Bookman";
            uic15.Value = "Bookman";
            uic16.FormatStyle.Alpha = 0;
            uic16.Text = "Garamond";
            uic16.Value = "Garamond";
            uic17.FormatStyle.Alpha = 0;
            uic17.Text = "Century Schoolbook";
            uic17.Value = "Century Schoolbook";
            uic18.FormatStyle.Alpha = 0;
            uic18.Text = "Andale Mono";
            uic18.Value = "Andale Mono";
            this.cmbFont.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uic1,
            uic2,
            uic3,
            uic4,
            uic5,
            uic6,
            uic7,
            uic8,
            uic9,
            uic10,
            uic11,
            uic12,
            uic13,
            uic14,
            uic15,
            uic16,
            uic17,
            uic18});
            this.cmbFont.Location = new System.Drawing.Point(88, 16);
            this.cmbFont.Name = "cmbFont";
            this.cmbFont.Size = new System.Drawing.Size(192, 21);
            this.cmbFont.TabIndex = 1;
            this.cmbFont.UseThemes = false;
            // 
            // cmBackColor
            // 
            this.cmBackColor.BackColor = System.Drawing.SystemColors.Window;
            // 
            // cmBackColor.ColorPicker
            // 
            this.cmBackColor.ColorPicker.Location = new System.Drawing.Point(0, 0);
            this.cmBackColor.ColorPicker.MoreColorsButtonText = "";
            this.cmBackColor.ColorPicker.Name = "";
            this.cmBackColor.ColorPicker.SelectedColor = System.Drawing.Color.Transparent;
            this.cmBackColor.ColorPicker.Size = new System.Drawing.Size(100, 100);
            this.cmBackColor.ColorPicker.TabIndex = 0;
            this.cmBackColor.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.cmBackColor.ImageReplaceableColor = System.Drawing.Color.Empty;
            this.cmBackColor.Location = new System.Drawing.Point(88, 112);
            this.cmBackColor.Name = "cmBackColor";
            this.cmBackColor.SelectedColor = System.Drawing.Color.Transparent;
            this.cmBackColor.Size = new System.Drawing.Size(40, 23);
            this.cmBackColor.StateStyles.FormatStyle.BackColor = System.Drawing.Color.White;
            this.cmBackColor.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.cmBackColor.TabIndex = 4;
            this.cmBackColor.UseColorName = false;
            this.cmBackColor.UseThemes = false;
            this.cmBackColor.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmBackColor.WordWrap = false;
            // 
            // cmColor
            // 
            this.cmColor.BackColor = System.Drawing.SystemColors.Window;
            // 
            // cmColor.ColorPicker
            // 
            this.cmColor.ColorPicker.Location = new System.Drawing.Point(0, 0);
            this.cmColor.ColorPicker.MoreColorsButtonText = "";
            this.cmColor.ColorPicker.Name = "";
            this.cmColor.ColorPicker.SelectedColor = System.Drawing.Color.Transparent;
            this.cmColor.ColorPicker.Size = new System.Drawing.Size(100, 100);
            this.cmColor.ColorPicker.TabIndex = 0;
            this.cmColor.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.cmColor.ImageReplaceableColor = System.Drawing.Color.Empty;
            this.cmColor.Location = new System.Drawing.Point(88, 80);
            this.cmColor.Name = "cmColor";
            this.cmColor.SelectedColor = System.Drawing.Color.Transparent;
            this.cmColor.Size = new System.Drawing.Size(40, 23);
            this.cmColor.StateStyles.DisabledFormatStyle.BackColor = System.Drawing.Color.White;
            this.cmColor.StateStyles.DisabledFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.cmColor.StateStyles.FormatStyle.BackColor = System.Drawing.Color.White;
            this.cmColor.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.cmColor.TabIndex = 3;
            this.cmColor.UseColorName = false;
            this.cmColor.UseThemes = false;
            this.cmColor.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmColor.WordWrap = false;
            // 
            // explorerBar1
            // 
            this.explorerBar1.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(228)))));
            this.explorerBar1.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(170)))), ((int)(((byte)(204)))));
            this.explorerBar1.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.None;
            this.explorerBar1.Controls.Add(this.explorerBarContainerControl2);
            this.explorerBar1.Controls.Add(this.explorerBarContainerControl1);
            this.explorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerBar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            WebsiteActions.Container = true;
            WebsiteActions.ContainerControl = this.explorerBarContainerControl1;
            WebsiteActions.ContainerHeight = 50;
            WebsiteActions.Expandable = false;
            WebsiteActions.Key = "WebsiteActions";
            WebsiteActions.Text = "Website Actions";
            ColorSchemes.Container = true;
            ColorSchemes.ContainerControl = this.explorerBarContainerControl2;
            ColorSchemes.ContainerHeight = 151;
            ColorSchemes.Expandable = false;
            ColorSchemes.Key = "ColourSchemas";
            ColorSchemes.Text = "Font and Colours";
            this.explorerBar1.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
            WebsiteActions,
            ColorSchemes});
            this.explorerBar1.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.explorerBar1.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(196)))), ((int)(((byte)(214)))));
            this.explorerBar1.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.None;
            this.explorerBar1.ItemsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.explorerBar1.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.Turquoise;
            this.explorerBar1.ItemsFormatStyle.BackgroundGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.Vertical;
            this.explorerBar1.Location = new System.Drawing.Point(0, 0);
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.Selectable = false;
            this.explorerBar1.Size = new System.Drawing.Size(304, 560);
            this.explorerBar1.TabIndex = 112;
            this.explorerBar1.Text = "explorerBar1";
            this.explorerBar1.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
            this.explorerBar1.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2003;
            // 
            // CustomizeTemplateStylesPartRight
            // 
            this.Controls.Add(this.explorerBar1);
            this.Name = "CustomizeTemplateStylesPartRight";
            this.Size = new System.Drawing.Size(304, 560);
            this.explorerBarContainerControl1.ResumeLayout(false);
            this.explorerBarContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.explorerBar1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#region Data binding

		protected override void BindControls()
		{
			base.BindControls();
			BindMember(cmbFont, "SelectedValue", "FontFamily");
			BindMember(cmColor, "SelectedColor", "Color");	
			BindMember(cmBackColor, "SelectedColor", "BackgroundColor");
			BindMember(cmbFontSize, "SelectedValue", "FontSize");		
			BindMember(lnkColorCheme, "LinkClicked", "SwitchToCustomColorScheme");
		}

		#endregion
    }
}
