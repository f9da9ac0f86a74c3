/*
 * A user control that puts a colour-scheme picker inside an explorer bar with three fixed groups.
 * The groups hold a font-and-colours link, four radio buttons and an adjustment slider.
 * InitializeComponent builds and lays out every control. BindControls then tags each radio button
 * with a scheme name through cmpRadioButtonGroup. It also passes the slider, the group and the
 * link to BindMember with the names Adjustment, Schema and SwitchToCustomizeTemplateStyles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.TemplateManagement;
namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	public class CreateCustomColourSchemeTemplatePartRight : UiPart
	{
		private Janus.Windows.ExplorerBar.ExplorerBar explorerBar1;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl2;
		private Janus.Windows.EditControls.UIRadioButton rbCustom;
		private Janus.Windows.EditControls.UIRadioButton rbChristmas;
		private Janus.Windows.EditControls.UIRadioButton rbSales;
		private Janus.Windows.EditControls.UIRadioButton rbNormal;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl3;
		/// <summary>
		/// The slider runs from its initial Value of 0 up to a MaximumValue of 255.
		/// </summary>
		private ZalmeLin.Framework.Components.TrackBarEx trbAjustment;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl1;
		private ZalmeLin.Framework.Components.TunedLinkLabelEx lnkFontColors;
		/// <summary>
		/// Created with components as its container, so it is disposed along with them.
		/// </summary>
		private ZalmeLin.Framework.Components.RadioButtonGroup cmpRadioButtonGroup;
		private System.ComponentModel.IContainer components;

		public CreateCustomColourSchemeTemplatePartRight()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CreateCustomColourSchemeTemplatePartRight));
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup2 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup3 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            this.explorerBarContainerControl1 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.lnkFontColors = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
            this.explorerBarContainerControl2 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.rbCustom = new Janus.Windows.EditControls.UIRadioButton();
            this.rbChristmas = new Janus.Windows.EditControls.UIRadioButton();
            this.rbSales = new Janus.Windows.EditControls.UIRadioButton();
            this.rbNormal = new Janus.Windows.EditControls.UIRadioButton();
            this.explorerBarContainerControl3 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.trbAjustment = new ZalmeLin.Framework.Components.TrackBarEx();
            this.explorerBar1 = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.cmpRadioButtonGroup = new ZalmeLin.Framework.Components.RadioButtonGroup(this.components);
            this.explorerBarContainerControl1.SuspendLayout();
            this.explorerBarContainerControl2.SuspendLayout();
            this.explorerBarContainerControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.explorerBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // explorerBarContainerControl1
            // 
            this.explorerBarContainerControl1.Controls.Add(this.lnkFontColors);
            this.explorerBarContainerControl1.Location = new System.Drawing.Point(7, 26);
            this.explorerBarContainerControl1.Name = "explorerBarContainerControl1";
            this.explorerBarContainerControl1.Size = new System.Drawing.Size(218, 49);
            this.explorerBarContainerControl1.TabIndex = 3;
            // 
            // lnkFontColors
            // 
            this.lnkFontColors.ActiveLinkColor = System.Drawing.Color.Red;
            this.lnkFontColors.AutoSize = true;
            this.lnkFontColors.BackColor = System.Drawing.Color.Transparent;
            this.lnkFontColors.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(13)), ((System.Byte)(28)), ((System.Byte)(43)));
            this.lnkFontColors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lnkFontColors.ForeColor = System.Drawing.Color.White;
            this.lnkFontColors.Image = ((System.Drawing.Image)(resources.GetObject("lnkFontColors.Image")));
            this.lnkFontColors.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.MiddleLeft;
            this.lnkFontColors.ImageSize = new System.Drawing.Size(16, 16);
            this.lnkFontColors.ImageTextSpacing = 3;
            this.lnkFontColors.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
            this.lnkFontColors.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.lnkFontColors.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(97)), ((System.Byte)(154)));
            this.lnkFontColors.LinkText = "Change Font and Colours";
            this.lnkFontColors.Location = new System.Drawing.Point(8, 16);
            this.lnkFontColors.Name = "lnkFontColors";
            this.lnkFontColors.Size = new System.Drawing.Size(149, 17);
            this.lnkFontColors.TabIndex = 3;
            this.lnkFontColors.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.MiddleLeft;
            this.lnkFontColors.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // explorerBarContainerControl2
            // 
            this.explorerBarContainerControl2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(246)), ((System.Byte)(249)));
            this.explorerBarContainerControl2.Controls.Add(this.rbCustom);
            this.explorerBarContainerControl2.Controls.Add(this.rbChristmas);
            this.explorerBarContainerControl2.Controls.Add(this.rbSales);
            this.explorerBarContainerControl2.Controls.Add(this.rbNormal);
            this.explorerBarContainerControl2.Location = new System.Drawing.Point(7, 106);
            this.explorerBarContainerControl2.Name = "explorerBarContainerControl2";
            this.explorerBarContainerControl2.Size = new System.Drawing.Size(218, 102);
            this.explorerBarContainerControl2.TabIndex = 0;
            // 
            // rbCustom
            // 
            this.rbCustom.BackColor = System.Drawing.Color.Transparent;
            this.rbCustom.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rbCustom.Location = new System.Drawing.Point(8, 77);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(139, 24);
            this.rbCustom.TabIndex = 3;
            this.rbCustom.Text = "Custom";
            // 
            // rbChristmas
            // 
            this.rbChristmas.BackColor = System.Drawing.Color.Transparent;
            this.rbChristmas.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rbChristmas.Location = new System.Drawing.Point(8, 53);
            this.rbChristmas.Name = "rbChristmas";
            this.rbChristmas.Size = new System.Drawing.Size(139, 24);
            this.rbChristmas.TabIndex = 2;
            this.rbChristmas.Text = "Christmas";
            // 
            // rbSales
            // 
            this.rbSales.BackColor = System.Drawing.Color.Transparent;
            this.rbSales.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rbSales.Location = new System.Drawing.Point(8, 28);
            this.rbSales.Name = "rbSales";
            this.rbSales.Size = new System.Drawing.Size(139, 24);
            this.rbSales.TabIndex = 1;
            this.rbSales.Text = "Sales";
            // 
            // rbNormal
            // 
            this.rbNormal.BackColor = System.Drawing.Color.Transparent;
            this.rbNormal.Checked = true;
            this.rbNormal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.rbNormal.Location = new System.Drawing.Point(8, 3);
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.Size = new System.Drawing.Size(139, 24);
            this.rbNormal.TabIndex = 0;
            this.rbNormal.TabStop = true;
            this.rbNormal.Text = "Normal";
            // 
            // explorerBarContainerControl3
            // 
            this.explorerBarContainerControl3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(246)), ((System.Byte)(249)));
            this.explorerBarContainerControl3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("explorerBarContainerControl3.BackgroundImage")));
            this.explorerBarContainerControl3.Controls.Add(this.trbAjustment);
            this.explorerBarContainerControl3.Location = new System.Drawing.Point(7, 239);
            this.explorerBarContainerControl3.Name = "explorerBarContainerControl3";
            this.explorerBarContainerControl3.Size = new System.Drawing.Size(218, 25);
            this.explorerBarContainerControl3.TabIndex = 1;
            // 
            // trbAjustment
            // 
            this.trbAjustment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.trbAjustment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trbAjustment.BackgroundImage")));
            this.trbAjustment.BackgroundImageFocused = ((System.Drawing.Image)(resources.GetObject("trbAjustment.BackgroundImageFocused")));
            this.trbAjustment.BackgroungImageDisabled = null;
            this.trbAjustment.Location = new System.Drawing.Point(10, 8);
            this.trbAjustment.MaximumValue = 255;
            this.trbAjustment.Name = "trbAjustment";
            this.trbAjustment.Size = new System.Drawing.Size(198, 11);
            this.trbAjustment.TabIndex = 0;
            this.trbAjustment.TrackerDragImage = ((System.Drawing.Image)(resources.GetObject("trbAjustment.TrackerDragImage")));
            this.trbAjustment.TrackerFocused = false;
            this.trbAjustment.TrackerImage = ((System.Drawing.Image)(resources.GetObject("trbAjustment.TrackerImage")));
            this.trbAjustment.Value = 0;
            this.trbAjustment.ValueDrag = 0;
            // 
            // explorerBar1
            // 
            this.explorerBar1.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(213)), ((System.Byte)(228)));
            this.explorerBar1.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(170)), ((System.Byte)(204)));
            this.explorerBar1.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.None;
            this.explorerBar1.Controls.Add(this.explorerBarContainerControl2);
            this.explorerBar1.Controls.Add(this.explorerBarContainerControl3);
            this.explorerBar1.Controls.Add(this.explorerBarContainerControl1);
            this.explorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerBar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            explorerBarGroup1.Container = true;
            explorerBarGroup1.ContainerControl = this.explorerBarContainerControl1;
            explorerBarGroup1.ContainerHeight = 50;
            explorerBarGroup1.Expandable = false;
            explorerBarGroup1.Key = "websiteActions";
            explorerBarGroup1.Text = "Website Actions";
            explorerBarGroup2.Container = true;
            explorerBarGroup2.ContainerControl = this.explorerBarContainerControl2;
            explorerBarGroup2.ContainerHeight = 103;
            explorerBarGroup2.Expandable = false;
            explorerBarGroup2.Key = "ColourSchemas";
            explorerBarGroup2.Text = "Website Colour Scheme";
            explorerBarGroup3.Container = true;
            explorerBarGroup3.ContainerControl = this.explorerBarContainerControl3;
            explorerBarGroup3.ContainerHeight = 26;
            explorerBarGroup3.Expandable = false;
            explorerBarGroup3.Key = "AdjustTemplateColourSchema";
            explorerBarGroup3.Text = "Adjust Website Colour Scheme";
            this.explorerBar1.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
                                                                                                    explorerBarGroup1,
                                                                                                    explorerBarGroup2,
                                                                                                    explorerBarGroup3});
            this.explorerBar1.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(246)), ((System.Byte)(249)));
            this.explorerBar1.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(196)), ((System.Byte)(214)));
            this.explorerBar1.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.Top;
            this.explorerBar1.ItemsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(246)), ((System.Byte)(249)));
            this.explorerBar1.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.Turquoise;
            this.explorerBar1.ItemsFormatStyle.BackgroundGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.Vertical;
            this.explorerBar1.Location = new System.Drawing.Point(0, 0);
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.Selectable = false;
            this.explorerBar1.Size = new System.Drawing.Size(232, 560);
            this.explorerBar1.TabIndex = 1;
            this.explorerBar1.Text = "explorerBar1";
            this.explorerBar1.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
            this.explorerBar1.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.ExplorerBarStandard;
            // 
            // CreateCustomColourSchemeTemplatePartRight
            // 
            this.Controls.Add(this.explorerBar1);
            this.Name = "CreateCustomColourSchemeTemplatePartRight";
            this.Size = new System.Drawing.Size(232, 560);
            this.explorerBarContainerControl1.ResumeLayout(false);
            this.explorerBarContainerControl2.ResumeLayout(false);
            this.explorerBarContainerControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.explorerBar1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		protected override void BindControls()
		{
			base.BindControls ();
			// Clearing first means a repeated call starts from an empty group instead of adding to
			// earlier entries.
			cmpRadioButtonGroup.Clear();
			cmpRadioButtonGroup.Add(this.rbChristmas, ZalmeLin.TemplateManagement.TemplateScheme.ColourSchemaNames.Christmas);
			cmpRadioButtonGroup.Add(this.rbNormal, ZalmeLin.TemplateManagement.TemplateScheme.ColourSchemaNames.Normal);
			cmpRadioButtonGroup.Add(this.rbSales, ZalmeLin.TemplateManagement.TemplateScheme.ColourSchemaNames.Sales);
			cmpRadioButtonGroup.Add(this.rbCustom, ZalmeLin.TemplateManagement.TemplateScheme.ColourSchemaNames.Custom);
			// Property names (Value, ChosenTag) and the LinkClicked event name all go through the
			// same BindMember call.
			BindMember(this.trbAjustment,"Value","Adjustment");
			BindMember(this.cmpRadioButtonGroup,"ChosenTag","Schema");
			BindMember(this.lnkFontColors,"LinkClicked","SwitchToCustomizeTemplateStyles");
		}
	}
}
