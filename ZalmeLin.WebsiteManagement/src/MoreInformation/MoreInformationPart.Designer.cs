using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.UI.Dock;
using Janus.Windows.ExplorerBar;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.CalendarCombo;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.MoreInformation
{
  /// <summary>
  /// Summary description for MoreInformationPart.
  /// </summary>
  public class MoreInformationPart : UiPart
  {
    #region Private Variables

    private System.Windows.Forms.Panel pnlButtons;
    protected Janus.Windows.EditControls.UIButton butOK;
    protected Janus.Windows.EditControls.UIButton butCancel;
    protected System.Windows.Forms.Label lblWebsiteName;
    protected Janus.Windows.GridEX.EditControls.EditBox txtWebsiteName;
    protected System.Windows.Forms.Label lblLastPublishedCaption;
    protected System.Windows.Forms.Label lblLastPublishedValue;
    private Janus.Windows.EditControls.UIGroupBox gbxTemplateInformation;
    protected System.Windows.Forms.Label lblTemplateNameCaption;
    protected System.Windows.Forms.Label lblCategoryCaption;
    protected System.Windows.Forms.Label lblMenuLevelsCaption;
    protected System.Windows.Forms.Label lblVersionCaption;
    protected System.Windows.Forms.Label lblTemplateNameValue;
    protected System.Windows.Forms.Label lblCategoryValue;
    protected System.Windows.Forms.Label lblMenuLevelValue;
    protected System.Windows.Forms.Label lblVersionValue;
    protected System.Windows.Forms.Label lblDomainName;
    protected System.Windows.Forms.Label lblDomainNameCaption;
    protected System.Windows.Forms.Label lblLicenseCaption;
    protected System.Windows.Forms.Label lblLicense;
    private Janus.Windows.EditControls.UIGroupBox gbLocationMode;
    private System.Windows.Forms.Label label1;
    protected Janus.Windows.GridEX.EditControls.EditBox txtPath;
    private Janus.Windows.EditControls.UIRadioButton rbEmbedded;
    private Janus.Windows.EditControls.UIRadioButton rbFolder;
    protected Janus.Windows.EditControls.UIButton butChooseFolder;
    private RadioButtonGroup rbgLocationMode;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion

    #region Constructor

    public MoreInformationPart()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }

    #endregion

    #region Dispose

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {     
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.pnlButtons = new System.Windows.Forms.Panel();
      this.butOK = new Janus.Windows.EditControls.UIButton();
      this.butCancel = new Janus.Windows.EditControls.UIButton();
      this.lblWebsiteName = new System.Windows.Forms.Label();
      this.txtWebsiteName = new Janus.Windows.GridEX.EditControls.EditBox();
      this.lblLastPublishedCaption = new System.Windows.Forms.Label();
      this.lblLastPublishedValue = new System.Windows.Forms.Label();
      this.gbxTemplateInformation = new Janus.Windows.EditControls.UIGroupBox();
      this.lblVersionValue = new System.Windows.Forms.Label();
      this.lblMenuLevelValue = new System.Windows.Forms.Label();
      this.lblCategoryValue = new System.Windows.Forms.Label();
      this.lblTemplateNameValue = new System.Windows.Forms.Label();
      this.lblVersionCaption = new System.Windows.Forms.Label();
      this.lblTemplateNameCaption = new System.Windows.Forms.Label();
      this.lblCategoryCaption = new System.Windows.Forms.Label();
      this.lblMenuLevelsCaption = new System.Windows.Forms.Label();
      this.lblDomainName = new System.Windows.Forms.Label();
      this.lblDomainNameCaption = new System.Windows.Forms.Label();
      this.lblLicenseCaption = new System.Windows.Forms.Label();
      this.lblLicense = new System.Windows.Forms.Label();
      this.gbLocationMode = new Janus.Windows.EditControls.UIGroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this.txtPath = new Janus.Windows.GridEX.EditControls.EditBox();
      this.rbEmbedded = new Janus.Windows.EditControls.UIRadioButton();
      this.rbFolder = new Janus.Windows.EditControls.UIRadioButton();
      this.butChooseFolder = new Janus.Windows.EditControls.UIButton();
      this.rbgLocationMode = new ZalmeLin.Framework.Components.RadioButtonGroup( this.components );
      this.pnlButtons.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.gbxTemplateInformation ) ).BeginInit();
      this.gbxTemplateInformation.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.gbLocationMode ) ).BeginInit();
      this.gbLocationMode.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlButtons
      // 
      this.pnlButtons.BackColor = System.Drawing.Color.FromArgb( ( (byte)( 222 ) ), ( (byte)( 230 ) ), ( (byte)( 239 ) ) );
      this.pnlButtons.Controls.Add( this.butOK );
      this.pnlButtons.Controls.Add( this.butCancel );
      this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlButtons.Location = new System.Drawing.Point( 0, 456 );
      this.pnlButtons.Name = "pnlButtons";
      this.pnlButtons.Size = new System.Drawing.Size( 368, 48 );
      this.pnlButtons.TabIndex = 20;
      // 
      // butOK
      // 
      this.butOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.butOK.Appearance = Janus.Windows.UI.Appearance.Flat;
      this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.butOK.FlatBorderColor = System.Drawing.Color.FromArgb( ( (byte)( 114 ) ), ( (byte)( 152 ) ), ( (byte)( 189 ) ) );
      this.butOK.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.butOK.Location = new System.Drawing.Point( 184, 12 );
      this.butOK.Name = "butOK";
      this.butOK.ShowFocusRectangle = false;
      this.butOK.Size = new System.Drawing.Size( 80, 24 );
      this.butOK.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb( ( (byte)( 244 ) ), ( (byte)( 244 ) ), ( (byte)( 244 ) ) );
      this.butOK.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb( ( (byte)( 223 ) ), ( (byte)( 223 ) ), ( (byte)( 223 ) ) );
      this.butOK.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
      this.butOK.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb( ( (byte)( 223 ) ), ( (byte)( 223 ) ), ( (byte)( 223 ) ) );
      this.butOK.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb( ( (byte)( 244 ) ), ( (byte)( 244 ) ), ( (byte)( 244 ) ) );
      this.butOK.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
      this.butOK.TabIndex = 0;
      this.butOK.Text = "Done";
      this.butOK.UseThemes = false;
      // 
      // butCancel
      // 
      this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.butCancel.Appearance = Janus.Windows.UI.Appearance.Flat;
      this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb( ( (byte)( 114 ) ), ( (byte)( 152 ) ), ( (byte)( 189 ) ) );
      this.butCancel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.butCancel.Location = new System.Drawing.Point( 278, 12 );
      this.butCancel.Name = "butCancel";
      this.butCancel.ShowFocusRectangle = false;
      this.butCancel.Size = new System.Drawing.Size( 80, 24 );
      this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb( ( (byte)( 244 ) ), ( (byte)( 244 ) ), ( (byte)( 244 ) ) );
      this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb( ( (byte)( 223 ) ), ( (byte)( 223 ) ), ( (byte)( 223 ) ) );
      this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
      this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb( ( (byte)( 223 ) ), ( (byte)( 223 ) ), ( (byte)( 223 ) ) );
      this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb( ( (byte)( 244 ) ), ( (byte)( 244 ) ), ( (byte)( 244 ) ) );
      this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
      this.butCancel.TabIndex = 1;
      this.butCancel.Text = "Cancel";
      this.butCancel.UseThemes = false;
      // 
      // lblWebsiteName
      // 
      this.lblWebsiteName.AutoSize = true;
      this.lblWebsiteName.BackColor = System.Drawing.Color.White;
      this.lblWebsiteName.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblWebsiteName.Location = new System.Drawing.Point( 16, 16 );
      this.lblWebsiteName.Name = "lblWebsiteName";
      this.lblWebsiteName.Size = new System.Drawing.Size( 77, 17 );
      this.lblWebsiteName.TabIndex = 14;
      this.lblWebsiteName.Text = "Website Name";
      this.lblWebsiteName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // txtWebsiteName
      // 
      this.txtWebsiteName.AutoScrollMargin = new System.Drawing.Size( 0, 0 );
      this.txtWebsiteName.AutoScrollMinSize = new System.Drawing.Size( 0, 0 );
      this.txtWebsiteName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
      this.txtWebsiteName.ButtonFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.txtWebsiteName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Border;
      this.txtWebsiteName.FlatBorderColor = System.Drawing.Color.FromArgb( ( (byte)( 114 ) ), ( (byte)( 152 ) ), ( (byte)( 189 ) ) );
      this.txtWebsiteName.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.txtWebsiteName.Location = new System.Drawing.Point( 96, 14 );
      this.txtWebsiteName.MaxLength = 30;
      this.txtWebsiteName.Name = "txtWebsiteName";
      this.txtWebsiteName.Size = new System.Drawing.Size( 256, 21 );
      this.txtWebsiteName.TabIndex = 13;
      this.txtWebsiteName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
      // 
      // lblLastPublishedCaption
      // 
      this.lblLastPublishedCaption.AutoSize = true;
      this.lblLastPublishedCaption.BackColor = System.Drawing.Color.White;
      this.lblLastPublishedCaption.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblLastPublishedCaption.Location = new System.Drawing.Point( 16, 110 );
      this.lblLastPublishedCaption.Name = "lblLastPublishedCaption";
      this.lblLastPublishedCaption.Size = new System.Drawing.Size( 76, 17 );
      this.lblLastPublishedCaption.TabIndex = 21;
      this.lblLastPublishedCaption.Text = "Last Published";
      this.lblLastPublishedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblLastPublishedValue
      // 
      this.lblLastPublishedValue.AutoSize = true;
      this.lblLastPublishedValue.BackColor = System.Drawing.Color.White;
      this.lblLastPublishedValue.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblLastPublishedValue.Location = new System.Drawing.Point( 104, 110 );
      this.lblLastPublishedValue.Name = "lblLastPublishedValue";
      this.lblLastPublishedValue.Size = new System.Drawing.Size( 0, 17 );
      this.lblLastPublishedValue.TabIndex = 22;
      this.lblLastPublishedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // gbxTemplateInformation
      // 
      this.gbxTemplateInformation.BackColor = System.Drawing.Color.Transparent;
      this.gbxTemplateInformation.Controls.Add( this.lblVersionValue );
      this.gbxTemplateInformation.Controls.Add( this.lblMenuLevelValue );
      this.gbxTemplateInformation.Controls.Add( this.lblCategoryValue );
      this.gbxTemplateInformation.Controls.Add( this.lblTemplateNameValue );
      this.gbxTemplateInformation.Controls.Add( this.lblVersionCaption );
      this.gbxTemplateInformation.Controls.Add( this.lblTemplateNameCaption );
      this.gbxTemplateInformation.Controls.Add( this.lblCategoryCaption );
      this.gbxTemplateInformation.Controls.Add( this.lblMenuLevelsCaption );
      this.gbxTemplateInformation.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.gbxTemplateInformation.FormatStyle.ForeColor = System.Drawing.Color.Blue;
      this.gbxTemplateInformation.Location = new System.Drawing.Point( 16, 144 );
      this.gbxTemplateInformation.Name = "gbxTemplateInformation";
      this.gbxTemplateInformation.Size = new System.Drawing.Size( 336, 136 );
      this.gbxTemplateInformation.TabIndex = 23;
      this.gbxTemplateInformation.Text = "Template Information";
      this.gbxTemplateInformation.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
      // 
      // lblVersionValue
      // 
      this.lblVersionValue.AutoSize = true;
      this.lblVersionValue.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblVersionValue.Location = new System.Drawing.Point( 95, 111 );
      this.lblVersionValue.Name = "lblVersionValue";
      this.lblVersionValue.Size = new System.Drawing.Size( 20, 17 );
      this.lblVersionValue.TabIndex = 9;
      this.lblVersionValue.Text = "1.0";
      // 
      // lblMenuLevelValue
      // 
      this.lblMenuLevelValue.AutoSize = true;
      this.lblMenuLevelValue.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblMenuLevelValue.Location = new System.Drawing.Point( 96, 82 );
      this.lblMenuLevelValue.Name = "lblMenuLevelValue";
      this.lblMenuLevelValue.Size = new System.Drawing.Size( 10, 17 );
      this.lblMenuLevelValue.TabIndex = 8;
      this.lblMenuLevelValue.Text = "1";
      // 
      // lblCategoryValue
      // 
      this.lblCategoryValue.AutoSize = true;
      this.lblCategoryValue.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblCategoryValue.Location = new System.Drawing.Point( 96, 53 );
      this.lblCategoryValue.Name = "lblCategoryValue";
      this.lblCategoryValue.Size = new System.Drawing.Size( 43, 17 );
      this.lblCategoryValue.TabIndex = 7;
      this.lblCategoryValue.Text = "General";
      // 
      // lblTemplateNameValue
      // 
      this.lblTemplateNameValue.AutoSize = true;
      this.lblTemplateNameValue.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblTemplateNameValue.Location = new System.Drawing.Point( 96, 23 );
      this.lblTemplateNameValue.Name = "lblTemplateNameValue";
      this.lblTemplateNameValue.Size = new System.Drawing.Size( 40, 17 );
      this.lblTemplateNameValue.TabIndex = 6;
      this.lblTemplateNameValue.Text = "Default";
      // 
      // lblVersionCaption
      // 
      this.lblVersionCaption.AutoSize = true;
      this.lblVersionCaption.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblVersionCaption.Location = new System.Drawing.Point( 11, 111 );
      this.lblVersionCaption.Name = "lblVersionCaption";
      this.lblVersionCaption.Size = new System.Drawing.Size( 41, 17 );
      this.lblVersionCaption.TabIndex = 5;
      this.lblVersionCaption.Text = "Version";
      // 
      // lblTemplateNameCaption
      // 
      this.lblTemplateNameCaption.AutoSize = true;
      this.lblTemplateNameCaption.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblTemplateNameCaption.Location = new System.Drawing.Point( 11, 23 );
      this.lblTemplateNameCaption.Name = "lblTemplateNameCaption";
      this.lblTemplateNameCaption.Size = new System.Drawing.Size( 83, 17 );
      this.lblTemplateNameCaption.TabIndex = 0;
      this.lblTemplateNameCaption.Text = "Template Name";
      // 
      // lblCategoryCaption
      // 
      this.lblCategoryCaption.AutoSize = true;
      this.lblCategoryCaption.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblCategoryCaption.Location = new System.Drawing.Point( 11, 53 );
      this.lblCategoryCaption.Name = "lblCategoryCaption";
      this.lblCategoryCaption.Size = new System.Drawing.Size( 49, 17 );
      this.lblCategoryCaption.TabIndex = 4;
      this.lblCategoryCaption.Text = "Category";
      // 
      // lblMenuLevelsCaption
      // 
      this.lblMenuLevelsCaption.AutoSize = true;
      this.lblMenuLevelsCaption.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblMenuLevelsCaption.Location = new System.Drawing.Point( 11, 82 );
      this.lblMenuLevelsCaption.Name = "lblMenuLevelsCaption";
      this.lblMenuLevelsCaption.Size = new System.Drawing.Size( 66, 17 );
      this.lblMenuLevelsCaption.TabIndex = 2;
      this.lblMenuLevelsCaption.Text = "Menu Levels";
      // 
      // lblDomainName
      // 
      this.lblDomainName.AutoSize = true;
      this.lblDomainName.BackColor = System.Drawing.Color.White;
      this.lblDomainName.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblDomainName.Location = new System.Drawing.Point( 104, 48 );
      this.lblDomainName.Name = "lblDomainName";
      this.lblDomainName.Size = new System.Drawing.Size( 0, 17 );
      this.lblDomainName.TabIndex = 22;
      this.lblDomainName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblDomainNameCaption
      // 
      this.lblDomainNameCaption.AutoSize = true;
      this.lblDomainNameCaption.BackColor = System.Drawing.Color.White;
      this.lblDomainNameCaption.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblDomainNameCaption.Location = new System.Drawing.Point( 16, 48 );
      this.lblDomainNameCaption.Name = "lblDomainNameCaption";
      this.lblDomainNameCaption.Size = new System.Drawing.Size( 75, 17 );
      this.lblDomainNameCaption.TabIndex = 21;
      this.lblDomainNameCaption.Text = "Domain Name";
      this.lblDomainNameCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblLicenseCaption
      // 
      this.lblLicenseCaption.AutoSize = true;
      this.lblLicenseCaption.BackColor = System.Drawing.Color.White;
      this.lblLicenseCaption.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblLicenseCaption.Location = new System.Drawing.Point( 16, 80 );
      this.lblLicenseCaption.Name = "lblLicenseCaption";
      this.lblLicenseCaption.Size = new System.Drawing.Size( 41, 17 );
      this.lblLicenseCaption.TabIndex = 21;
      this.lblLicenseCaption.Text = "License";
      this.lblLicenseCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblLicense
      // 
      this.lblLicense.AutoSize = true;
      this.lblLicense.BackColor = System.Drawing.Color.White;
      this.lblLicense.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.lblLicense.Location = new System.Drawing.Point( 104, 80 );
      this.lblLicense.Name = "lblLicense";
      this.lblLicense.Size = new System.Drawing.Size( 0, 17 );
      this.lblLicense.TabIndex = 22;
      this.lblLicense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // gbLocationMode
      // 
      this.gbLocationMode.BackColor = System.Drawing.Color.Transparent;
      this.gbLocationMode.Controls.Add( this.label1 );
      this.gbLocationMode.Controls.Add( this.txtPath );
      this.gbLocationMode.Controls.Add( this.rbEmbedded );
      this.gbLocationMode.Controls.Add( this.rbFolder );
      this.gbLocationMode.Controls.Add( this.butChooseFolder );
      this.gbLocationMode.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.gbLocationMode.FormatStyle.ForeColor = System.Drawing.Color.Blue;
      this.gbLocationMode.Location = new System.Drawing.Point( 16, 288 );
      this.gbLocationMode.Name = "gbLocationMode";
      this.gbLocationMode.Size = new System.Drawing.Size( 336, 152 );
      this.gbLocationMode.TabIndex = 24;
      this.gbLocationMode.Text = "Website Media Files";
      this.gbLocationMode.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point( 16, 88 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 264, 17 );
      this.label1.TabIndex = 7;
      this.label1.Text = "Please select the directory where images are saved:";
      // 
      // txtPath
      // 
      this.txtPath.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.txtPath.AutoScrollMargin = new System.Drawing.Size( 0, 0 );
      this.txtPath.AutoScrollMinSize = new System.Drawing.Size( 0, 0 );
      this.txtPath.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
      this.txtPath.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Border;
      this.txtPath.FlatBorderColor = System.Drawing.Color.FromArgb( ( (byte)( 114 ) ), ( (byte)( 152 ) ), ( (byte)( 189 ) ) );
      this.txtPath.Location = new System.Drawing.Point( 16, 110 );
      this.txtPath.MaxLength = 128;
      this.txtPath.Name = "txtPath";
      this.txtPath.Size = new System.Drawing.Size( 232, 21 );
      this.txtPath.TabIndex = 6;
      this.txtPath.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
      // 
      // rbEmbedded
      // 
      this.rbEmbedded.BackColor = System.Drawing.Color.Transparent;
      this.rbEmbedded.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.rbEmbedded.ForeColor = System.Drawing.Color.Black;
      this.rbEmbedded.Location = new System.Drawing.Point( 16, 24 );
      this.rbEmbedded.Name = "rbEmbedded";
      this.rbEmbedded.Size = new System.Drawing.Size( 272, 24 );
      this.rbEmbedded.TabIndex = 1;
      this.rbEmbedded.Text = "Save media files in the website archive";
      this.rbEmbedded.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
      // 
      // rbFolder
      // 
      this.rbFolder.BackColor = System.Drawing.Color.Transparent;
      this.rbFolder.Checked = true;
      this.rbFolder.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.rbFolder.ForeColor = System.Drawing.Color.Black;
      this.rbFolder.Location = new System.Drawing.Point( 16, 56 );
      this.rbFolder.Name = "rbFolder";
      this.rbFolder.Size = new System.Drawing.Size( 264, 24 );
      this.rbFolder.TabIndex = 0;
      this.rbFolder.TabStop = true;
      this.rbFolder.Text = "Save media files outside of website archive";
      this.rbFolder.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
      // 
      // butChooseFolder
      // 
      this.butChooseFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.butChooseFolder.Appearance = Janus.Windows.UI.Appearance.Flat;
      this.butChooseFolder.FlatBorderColor = System.Drawing.Color.FromArgb( ( (byte)( 114 ) ), ( (byte)( 152 ) ), ( (byte)( 189 ) ) );
      this.butChooseFolder.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.butChooseFolder.Location = new System.Drawing.Point( 256, 110 );
      this.butChooseFolder.Name = "butChooseFolder";
      this.butChooseFolder.ShowFocusRectangle = false;
      this.butChooseFolder.Size = new System.Drawing.Size( 64, 21 );
      this.butChooseFolder.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb( ( (byte)( 244 ) ), ( (byte)( 244 ) ), ( (byte)( 244 ) ) );
      this.butChooseFolder.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb( ( (byte)( 223 ) ), ( (byte)( 223 ) ), ( (byte)( 223 ) ) );
      this.butChooseFolder.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
      this.butChooseFolder.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb( ( (byte)( 223 ) ), ( (byte)( 223 ) ), ( (byte)( 223 ) ) );
      this.butChooseFolder.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb( ( (byte)( 244 ) ), ( (byte)( 244 ) ), ( (byte)( 244 ) ) );
      this.butChooseFolder.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
      this.butChooseFolder.TabIndex = 0;
      this.butChooseFolder.Text = "Browse …";
      this.butChooseFolder.UseThemes = false;
      // 
      // MoreInformationPart
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add( this.gbLocationMode );
      this.Controls.Add( this.gbxTemplateInformation );
      this.Controls.Add( this.lblLastPublishedValue );
      this.Controls.Add( this.lblLastPublishedCaption );
      this.Controls.Add( this.pnlButtons );
      this.Controls.Add( this.lblWebsiteName );
      this.Controls.Add( this.txtWebsiteName );
      this.Controls.Add( this.lblDomainName );
      this.Controls.Add( this.lblDomainNameCaption );
      this.Controls.Add( this.lblLicenseCaption );
      this.Controls.Add( this.lblLicense );
      this.Name = "MoreInformationPart";
      this.Size = new System.Drawing.Size( 368, 504 );
      this.Load += new System.EventHandler( this.MoreInformationPart_Load );
      this.pnlButtons.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.gbxTemplateInformation ) ).EndInit();
      this.gbxTemplateInformation.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.gbLocationMode ) ).EndInit();
      this.gbLocationMode.ResumeLayout( false );
      this.ResumeLayout( false );

    }
    #endregion

    #region BindControls

    protected override void BindControls()
    {
      base.BindControls();

      this.BindMember(
        this.txtWebsiteName, 
        "Text", 
        "WebsiteName");
      this.BindMember(
        this.lblCategoryValue, 
        "Text", 
        "TemplateCategory" );
      this.BindMember(
        this.lblLastPublishedValue, 
        "Text", 
        "LastPublished");
      this.BindMember(
        this.lblMenuLevelValue, 
        "Text", 
        "TemplateMenuLevel");
      this.BindMember(
        this.lblTemplateNameValue, 
        "Text", 
        "TemplateName");
      this.BindMember(
        this.lblVersionValue, 
        "Text", 
        "TemplateVersion");
      this.BindMember(
        this.lblDomainName,
        "Text",
        "DomainName");
      this.BindMember(
        this.lblLicense,
        "Text",
        "License");

      rbgLocationMode.Clear();
      rbgLocationMode.Add( this.rbFolder, ZalmeLin.Framework.MediaLibraryService.LocationMode.External );
      rbgLocationMode.Add( this.rbEmbedded, ZalmeLin.Framework.MediaLibraryService.LocationMode.Embedded );
      this.BindMember( rbgLocationMode, "ChosenTag", "LocationMode" );
      this.BindReadonly( this.txtPath, "Enabled", "IsSelectedPathEnabled" );
      this.BindReadonly( this.butChooseFolder, "Enabled", "IsSelectedPathEnabled" );
      this.BindMember( this.txtPath, "Text", "SelectedPath" );
      this.BindMember( this.butChooseFolder, "Click", "ChooseFolder" );
    }

    #endregion

    #region Load
    private void MoreInformationPart_Load(object sender, System.EventArgs e)
    {
    }
    #endregion
  }
}
