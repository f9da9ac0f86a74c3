/*
 * A WinForms editor panel, derived from BaseRowEditor, for one payment provider's settings: the
 * name, URL link, installation id, test mode, secret word and a pre-authorisation group.
 * InitializeComponent builds the layout and hides the base class's button panel and standard
 * buttons. It adds its own Done and Cancel buttons, which return the OK and Cancel dialog results.
 * BindControls then links each control to a model member by name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Janus.Windows.GridEX.EditControls;

using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Components;


namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	public class SSPWorldPayEditorPart : ZalmeLin.ProductManagement.BaseRowEditor
	{
		protected System.Windows.Forms.Label label1;
		/// <summary>
		/// The designer disables this box, so the name is shown but cannot be typed in.
		/// </summary>
		protected Janus.Windows.GridEX.EditControls.EditBox txtName;
		protected System.Windows.Forms.Label lblURL;
		protected System.Windows.Forms.Label lblMerchantId;
		protected Janus.Windows.GridEX.EditControls.EditBox txtMerchantId;
		protected System.Windows.Forms.Label lblTestMode;
		protected System.Windows.Forms.Label lblSecretWord;
		protected Janus.Windows.GridEX.EditControls.EditBox txtSecretWord;
		protected Janus.Windows.EditControls.UIComboBox cmbTestMode;
		private System.Windows.Forms.Panel pnlWizardButtons;
		protected Janus.Windows.EditControls.UIButton butDone;
		protected Janus.Windows.EditControls.UIButton butCancel;
		private ZalmeLin.Framework.Components.LinkLabelEx llUrl;
		private System.Windows.Forms.PictureBox pBox;
		protected System.Windows.Forms.Label label4;
		private Janus.Windows.EditControls.UIGroupBox gbPreAuthorization;
		protected System.Windows.Forms.Label lblPreAuthriazationNote1;
		protected System.Windows.Forms.Label lblPreAuthriazationNote2;
		private Janus.Windows.EditControls.UICheckBox cbxPreAuthorization;
		protected Janus.Windows.GridEX.EditControls.EditBox ebPreAuthorizationId;
		protected System.Windows.Forms.Label lblPreAuthorizationId;
		/// <summary>
		/// One instance serves both the item list and the selected-item binding of cmbTestMode, so
		/// both are rendered by the same SspTestModeRender.
		/// </summary>
		private ZalmeLin.Framework.Binding.IItemsCollectionFormatter testModeFormatter = new ObjectToUiComboBoxItemFormatter(new SspTestModeRender(), true);
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SSPWorldPayEditorPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SSPWorldPayEditorPart));
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblURL = new System.Windows.Forms.Label();
			this.lblMerchantId = new System.Windows.Forms.Label();
			this.txtMerchantId = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTestMode = new System.Windows.Forms.Label();
			this.cmbTestMode = new Janus.Windows.EditControls.UIComboBox();
			this.lblSecretWord = new System.Windows.Forms.Label();
			this.txtSecretWord = new Janus.Windows.GridEX.EditControls.EditBox();
			this.pnlWizardButtons = new System.Windows.Forms.Panel();
			this.butDone = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.llUrl = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.gbPreAuthorization = new Janus.Windows.EditControls.UIGroupBox();
			this.cbxPreAuthorization = new Janus.Windows.EditControls.UICheckBox();
			this.pBox = new System.Windows.Forms.PictureBox();
			this.lblPreAuthriazationNote1 = new System.Windows.Forms.Label();
			this.lblPreAuthriazationNote2 = new System.Windows.Forms.Label();
			this.ebPreAuthorizationId = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblPreAuthorizationId = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.pnlControls.SuspendLayout();
			this.pnlWizardButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbPreAuthorization)).BeginInit();
			this.gbPreAuthorization.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.gbPreAuthorization);
			this.pnlControls.Controls.Add(this.llUrl);
			this.pnlControls.Controls.Add(this.pnlWizardButtons);
			this.pnlControls.Controls.Add(this.lblSecretWord);
			this.pnlControls.Controls.Add(this.txtSecretWord);
			this.pnlControls.Controls.Add(this.lblTestMode);
			this.pnlControls.Controls.Add(this.cmbTestMode);
			this.pnlControls.Controls.Add(this.lblMerchantId);
			this.pnlControls.Controls.Add(this.txtMerchantId);
			this.pnlControls.Controls.Add(this.label1);
			this.pnlControls.Controls.Add(this.txtName);
			this.pnlControls.Controls.Add(this.lblURL);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(576, 448);
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.txtName.Enabled = false;
			this.txtName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtName.Location = new System.Drawing.Point(104, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(456, 21);
			this.txtName.TabIndex = 1;
			this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblURL
			// 
			this.lblURL.AutoSize = true;
			this.lblURL.Location = new System.Drawing.Point(24, 51);
			this.lblURL.Name = "lblURL";
			this.lblURL.Size = new System.Drawing.Size(24, 17);
			this.lblURL.TabIndex = 2;
			this.lblURL.Text = "URL";
			// 
			// lblMerchantId
			// 
			this.lblMerchantId.AutoSize = true;
			this.lblMerchantId.Location = new System.Drawing.Point(24, 83);
			this.lblMerchantId.Name = "lblMerchantId";
			this.lblMerchantId.Size = new System.Drawing.Size(74, 17);
			this.lblMerchantId.TabIndex = 4;
			this.lblMerchantId.Text = "Installation Id";
			// 
			// txtMerchantId
			// 
			this.txtMerchantId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtMerchantId.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtMerchantId.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtMerchantId.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtMerchantId.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.txtMerchantId.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtMerchantId.Location = new System.Drawing.Point(104, 80);
			this.txtMerchantId.Name = "txtMerchantId";
			this.txtMerchantId.Size = new System.Drawing.Size(456, 21);
			this.txtMerchantId.TabIndex = 5;
			this.txtMerchantId.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblTestMode
			// 
			this.lblTestMode.AutoSize = true;
			this.lblTestMode.Location = new System.Drawing.Point(24, 115);
			this.lblTestMode.Name = "lblTestMode";
			this.lblTestMode.Size = new System.Drawing.Size(56, 17);
			this.lblTestMode.TabIndex = 6;
			this.lblTestMode.Text = "Test Mode";
			//
			// cmbTestMode
			// 
			this.cmbTestMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cmbTestMode.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbTestMode.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbTestMode.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbTestMode.Location = new System.Drawing.Point(104, 112);
			this.cmbTestMode.Name = "cmbTestMode";
			this.cmbTestMode.Size = new System.Drawing.Size(456, 21);
			this.cmbTestMode.TabIndex = 7;
			this.cmbTestMode.UseThemes = false;
			// 
			// lblSecretWord
			// 
			this.lblSecretWord.AutoSize = true;
			this.lblSecretWord.Location = new System.Drawing.Point(24, 147);
			this.lblSecretWord.Name = "lblSecretWord";
			this.lblSecretWord.Size = new System.Drawing.Size(66, 17);
			this.lblSecretWord.TabIndex = 8;
			this.lblSecretWord.Text = "Secret Word";
			// 
			// txtSecretWord
			// 
			this.txtSecretWord.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtSecretWord.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtSecretWord.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtSecretWord.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtSecretWord.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.txtSecretWord.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtSecretWord.Location = new System.Drawing.Point(104, 144);
			this.txtSecretWord.Name = "txtSecretWord";
			this.txtSecretWord.Size = new System.Drawing.Size(456, 21);
			this.txtSecretWord.TabIndex = 9;
			this.txtSecretWord.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// pnlWizardButtons
			// 
			this.pnlWizardButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlWizardButtons.Controls.Add(this.butDone);
			this.pnlWizardButtons.Controls.Add(this.butCancel);
			this.pnlWizardButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlWizardButtons.Location = new System.Drawing.Point(0, 408);
			this.pnlWizardButtons.Name = "pnlWizardButtons";
			this.pnlWizardButtons.Size = new System.Drawing.Size(576, 40);
			this.pnlWizardButtons.TabIndex = 10;
			// 
			// butDone
			// 
			this.butDone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.butDone.Appearance = Janus.Windows.UI.Appearance.Office2003;
			this.butDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butDone.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butDone.Font = new System.Drawing.Font("Tahoma", ((System.Single)(8.25)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butDone.Location = new System.Drawing.Point(376, 11);
			this.butDone.Name = "butDone";
			this.butDone.ShowFocusRectangle = false;
			this.butDone.Size = new System.Drawing.Size(80, 20);
			this.butDone.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butDone.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butDone.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butDone.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butDone.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butDone.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butDone.TabIndex = 0;
			this.butDone.Text = "Done";
			this.butDone.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.Office2003;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", ((System.Single)(8.25)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(480, 11);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 20);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// llUrl
			// 
			this.llUrl.ActiveLinkColor = System.Drawing.Color.Red;
			this.llUrl.BackColor = System.Drawing.Color.Transparent;
			this.llUrl.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
			this.llUrl.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.llUrl.ImageSize = new System.Drawing.Size(16, 16);
			this.llUrl.ImageTextSpacing = 3;
			this.llUrl.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
			this.llUrl.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.llUrl.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(97)), ((System.Byte)(154)));
			this.llUrl.LinkText = "URL";
			this.llUrl.Location = new System.Drawing.Point(104, 48);
			this.llUrl.Name = "llUrl";
			this.llUrl.Size = new System.Drawing.Size(456, 17);
			this.llUrl.TabIndex = 12;
			this.llUrl.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.llUrl.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// gbPreAuthorization
			// 
			this.gbPreAuthorization.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gbPreAuthorization.BackColor = System.Drawing.Color.Transparent;
			this.gbPreAuthorization.Controls.Add(this.cbxPreAuthorization);
			this.gbPreAuthorization.Controls.Add(this.pBox);
			this.gbPreAuthorization.Controls.Add(this.lblPreAuthriazationNote1);
			this.gbPreAuthorization.Controls.Add(this.lblPreAuthriazationNote2);
			this.gbPreAuthorization.Controls.Add(this.ebPreAuthorizationId);
			this.gbPreAuthorization.Controls.Add(this.lblPreAuthorizationId);
			this.gbPreAuthorization.Location = new System.Drawing.Point(24, 188);
			this.gbPreAuthorization.Name = "gbPreAuthorization";
			this.gbPreAuthorization.Size = new System.Drawing.Size(536, 212);
			this.gbPreAuthorization.TabIndex = 13;
			this.gbPreAuthorization.Text = "Transaction Pre-Authorisation Mode";
			this.gbPreAuthorization.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cbxPreAuthorization
			// 
			this.cbxPreAuthorization.BackColor = System.Drawing.Color.Transparent;
			this.cbxPreAuthorization.Checked = true;
			this.cbxPreAuthorization.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxPreAuthorization.Location = new System.Drawing.Point(48, 136);
			this.cbxPreAuthorization.Name = "cbxPreAuthorization";
			this.cbxPreAuthorization.Size = new System.Drawing.Size(184, 23);
			this.cbxPreAuthorization.TabIndex = 54;
			this.cbxPreAuthorization.Text = "Enable Pre-Authorisation Mode";
			this.cbxPreAuthorization.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// pBox
			// 
			this.pBox.Image = ((System.Drawing.Image)(resources.GetObject("pBox.Image")));
			this.pBox.Location = new System.Drawing.Point(16, 24);
			this.pBox.Name = "pBox";
			this.pBox.Size = new System.Drawing.Size(16, 16);
			this.pBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pBox.TabIndex = 53;
			this.pBox.TabStop = false;
			// 
			// lblPreAuthriazationNote1
			// 
			this.lblPreAuthriazationNote1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblPreAuthriazationNote1.Location = new System.Drawing.Point(48, 24);
			this.lblPreAuthriazationNote1.Name = "lblPreAuthriazationNote1";
			this.lblPreAuthriazationNote1.Size = new System.Drawing.Size(480, 40);
			this.lblPreAuthriazationNote1.TabIndex = 0;
			this.lblPreAuthriazationNote1.Text = "Please note you must have a deferred payment account setup with WorldPay before you can use Pre-Authorisation Mode.";
			// 
			// lblPreAuthriazationNote2
			// 
			this.lblPreAuthriazationNote2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblPreAuthriazationNote2.Font = new System.Drawing.Font("Tahoma", (System.Single)(8.25), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPreAuthriazationNote2.Location = new System.Drawing.Point(48, 80);
			this.lblPreAuthriazationNote2.Name = "lblPreAuthriazationNote2";
			this.lblPreAuthriazationNote2.Size = new System.Drawing.Size(480, 40);
			this.lblPreAuthriazationNote2.TabIndex = 0;
			this.lblPreAuthriazationNote2.Text = "Please contact WorldPay Customer Services to check if you have setup a deferred p" +
				"ayment account and for more information how it can help you to combat fraudulen" +
				"t transactions. ";
			// 
			// ebPreAuthorizationId
			// 
			this.ebPreAuthorizationId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ebPreAuthorizationId.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ebPreAuthorizationId.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ebPreAuthorizationId.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.ebPreAuthorizationId.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.ebPreAuthorizationId.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.ebPreAuthorizationId.Location = new System.Drawing.Point(216, 174);
			this.ebPreAuthorizationId.Name = "ebPreAuthorizationId";
			this.ebPreAuthorizationId.Size = new System.Drawing.Size(299, 21);
			this.ebPreAuthorizationId.TabIndex = 9;
			this.ebPreAuthorizationId.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblPreAuthorizationId
			// 
			this.lblPreAuthorizationId.AutoSize = true;
			this.lblPreAuthorizationId.Location = new System.Drawing.Point(48, 176);
			this.lblPreAuthorizationId.Name = "lblPreAuthorizationId";
			this.lblPreAuthorizationId.Size = new System.Drawing.Size(148, 17);
			this.lblPreAuthorizationId.TabIndex = 0;
			this.lblPreAuthorizationId.Text = "Pre-Authorisation Account Id";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.TabIndex = 0;
			// 
			// SSPWorldPayEditorPart
			// 
			this.Name = "SSPWorldPayEditorPart";
			this.PnlButtonsVisible = false;
			this.Size = new System.Drawing.Size(576, 488);
			this.StandardButtonsVisible = false;
			this.pnlControls.ResumeLayout(false);
			this.pnlWizardButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbPreAuthorization)).EndInit();
			this.gbPreAuthorization.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls()
		{
			// The base class's bindings are set up before this part adds its own.
			base.BindControls ();
			BindMember( this.txtName, "Text", "Name" );
			BindMember( this.txtMerchantId, "Text", "MerchantId" );
			BindMember( this.txtSecretWord, "Text", "SecretWord" );
			// The list of test modes is bound before the selection, so the selected value has
			// items to match against.
			BindListProperty( this.cmbTestMode, "Items", "TestModes", testModeFormatter );
			BindProperty( this.cmbTestMode, "SelectedItem", "TestMode", testModeFormatter );
			BindMember( this.llUrl, "LinkText", "URL" );			
			// The link's click event is bound to a model member rather than to a value.
			BindMember( this.llUrl, "LinkClicked", "GoToProviderSite");

			// Pre-Authorization binding
			BindMember(cbxPreAuthorization, "Checked", "PreAuthorizationEnabled");
			BindMember(ebPreAuthorizationId, "Text", "PreAuthorizationAccountId");
			// One-way binding: the checkbox's model value enables or disables the id box, and the
			// box's Enabled state is never written back.
			BindProperty(ebPreAuthorizationId, "Enabled", "PreAuthorizationEnabled", Framework.Binding.PropertyBindingFlags.TransfersModelToControl);
		}
	}
}
