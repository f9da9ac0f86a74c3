/*
 * Edits a secure service provider's settings. InitializeComponent lays out the name, URL link,
 * merchant id, test mode and remote password fields, and a docked Done/Cancel strip that takes the
 * place of the hidden base button panel. BindControls then ties each control to a named member of
 * the bound object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.EditControls;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;


namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	/// <summary>
	/// Summary description for SSPSecPayEditorPart.
	/// </summary>
	public class SSPSecPayEditorPart : BaseRowEditor
	{
		protected System.Windows.Forms.Label lblSecretWord;
		protected Janus.Windows.GridEX.EditControls.EditBox txtSecretWord;
		protected System.Windows.Forms.Label lblTestMode;
		protected Janus.Windows.EditControls.UIComboBox cmbTestMode;
		protected System.Windows.Forms.Label lblMerchantId;
		protected Janus.Windows.GridEX.EditControls.EditBox txtMerchantId;
		protected System.Windows.Forms.Label label1;
		protected Janus.Windows.GridEX.EditControls.EditBox txtName;
		protected System.Windows.Forms.Label lblURL;
		private System.Windows.Forms.Panel pnlWizardButtons;
		protected Janus.Windows.EditControls.UIButton butDone;
		protected Janus.Windows.EditControls.UIButton butCancel;
		/// <summary>
		/// Shared by the Items and SelectedItem bindings of cmbTestMode, so each test-mode value is
		/// turned into text by SspTestModeRender the same way in the list and in the chosen item.
		/// </summary>
		private IItemsCollectionFormatter testModeFormatter = new ObjectToUiComboBoxItemFormatter(new SspTestModeRender(), true);
		private ZalmeLin.Framework.Components.LinkLabelEx llUrl;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SSPSecPayEditorPart() 
		{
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
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SSPSecPayEditorPart));
			this.lblSecretWord = new System.Windows.Forms.Label();
			this.txtSecretWord = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTestMode = new System.Windows.Forms.Label();
			this.cmbTestMode = new Janus.Windows.EditControls.UIComboBox();
			this.lblMerchantId = new System.Windows.Forms.Label();
			this.txtMerchantId = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblURL = new System.Windows.Forms.Label();
			this.pnlWizardButtons = new System.Windows.Forms.Panel();
			this.butDone = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.llUrl = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.pnlControls.SuspendLayout();
			this.pnlWizardButtons.SuspendLayout();
			this.SuspendLayout();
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
			this.pnlControls.Size = new System.Drawing.Size(576, 416);
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// lblSecretWord
			// 
			this.lblSecretWord.AutoSize = true;
			this.lblSecretWord.Location = new System.Drawing.Point(16, 147);
			this.lblSecretWord.Name = "lblSecretWord";
			this.lblSecretWord.Size = new System.Drawing.Size(93, 17);
			this.lblSecretWord.TabIndex = 8;
			this.lblSecretWord.Text = "Remote Password";
			// 
			// txtSecretWord
			// 
			this.txtSecretWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSecretWord.AutoScroll = false;
			this.txtSecretWord.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtSecretWord.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtSecretWord.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.txtSecretWord.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtSecretWord.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Button;
			this.txtSecretWord.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtSecretWord.Location = new System.Drawing.Point(112, 144);
			this.txtSecretWord.Name = "txtSecretWord";
			this.txtSecretWord.Size = new System.Drawing.Size(448, 21);
			this.txtSecretWord.TabIndex = 9;
			this.txtSecretWord.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblTestMode
			// 
			this.lblTestMode.AutoSize = true;
			this.lblTestMode.Location = new System.Drawing.Point(16, 115);
			this.lblTestMode.Name = "lblTestMode";
			this.lblTestMode.Size = new System.Drawing.Size(56, 17);
			this.lblTestMode.TabIndex = 6;
			this.lblTestMode.Text = "Test Mode";
			// 
			// cmbTestMode
			// 
			this.cmbTestMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbTestMode.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbTestMode.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbTestMode.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbTestMode.Location = new System.Drawing.Point(112, 112);
			this.cmbTestMode.Name = "cmbTestMode";
			this.cmbTestMode.Size = new System.Drawing.Size(448, 21);
			this.cmbTestMode.TabIndex = 7;
			this.cmbTestMode.UseThemes = false;
			// 
			// lblMerchantId
			// 
			this.lblMerchantId.AutoSize = true;
			this.lblMerchantId.Location = new System.Drawing.Point(16, 84);
			this.lblMerchantId.Name = "lblMerchantId";
			this.lblMerchantId.Size = new System.Drawing.Size(65, 17);
			this.lblMerchantId.TabIndex = 4;
			this.lblMerchantId.Text = "Merchant Id";
			// 
			// txtMerchantId
			// 
			this.txtMerchantId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtMerchantId.AutoScroll = false;
			this.txtMerchantId.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtMerchantId.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtMerchantId.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.txtMerchantId.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtMerchantId.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Button;
			this.txtMerchantId.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtMerchantId.Location = new System.Drawing.Point(112, 80);
			this.txtMerchantId.Name = "txtMerchantId";
			this.txtMerchantId.Size = new System.Drawing.Size(448, 21);
			this.txtMerchantId.TabIndex = 5;
			this.txtMerchantId.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.AutoScroll = false;
			this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.txtName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Button;
			this.txtName.Enabled = false;
			this.txtName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtName.Location = new System.Drawing.Point(112, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(448, 21);
			this.txtName.TabIndex = 1;
			this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblURL
			// 
			this.lblURL.AutoSize = true;
			this.lblURL.Location = new System.Drawing.Point(16, 51);
			this.lblURL.Name = "lblURL";
			this.lblURL.Size = new System.Drawing.Size(24, 17);
			this.lblURL.TabIndex = 2;
			this.lblURL.Text = "URL";
			// 
			// pnlWizardButtons
			// 
			this.pnlWizardButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlWizardButtons.Controls.Add(this.butDone);
			this.pnlWizardButtons.Controls.Add(this.butCancel);
			this.pnlWizardButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlWizardButtons.Location = new System.Drawing.Point(0, 376);
			this.pnlWizardButtons.Name = "pnlWizardButtons";
			this.pnlWizardButtons.Size = new System.Drawing.Size(576, 40);
			this.pnlWizardButtons.TabIndex = 10;
			// 
			// butDone
			// 
			this.butDone.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butDone.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butDone.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butDone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butDone.Location = new System.Drawing.Point(376, 11);
			this.butDone.Name = "butDone";
			this.butDone.ShowFocusRectangle = false;
			this.butDone.Size = new System.Drawing.Size(80, 20);
			this.butDone.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butDone.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butDone.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
			this.butDone.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butDone.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butDone.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
			this.butDone.TabIndex = 0;
			this.butDone.Text = "Done";
			this.butDone.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(480, 11);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 20);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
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
			this.llUrl.Location = new System.Drawing.Point(112, 48);
			this.llUrl.Name = "llUrl";
			this.llUrl.Size = new System.Drawing.Size(456, 17);
			this.llUrl.TabIndex = 11;
			this.llUrl.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.llUrl.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// SSPSecPayEditorPart
			// 
			this.Name = "SSPSecPayEditorPart";
			this.PnlButtonsVisible = false;
			this.Size = new System.Drawing.Size(576, 456);
			this.StandardButtonsVisible = false;
			this.pnlControls.ResumeLayout(false);
			this.pnlWizardButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Runs the base bindings first. MerchantId, RemotePassword, TestMode and TestModes name
		/// public properties of the editor task. The URL link takes both its text and its click
		/// action from bound members.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls();
			BindMember(txtName,"Text","Name");
			BindMember(txtMerchantId,"Text","MerchantId");
			BindMember(txtSecretWord,"Text","RemotePassword");
			BindListProperty(cmbTestMode,"Items","TestModes",testModeFormatter);
			BindProperty(cmbTestMode,"SelectedItem","TestMode",testModeFormatter);
			BindMember(llUrl,"LinkText", "URL");
			BindMember(llUrl,"LinkClicked", "GoToProviderSite");

		}
	}
}
