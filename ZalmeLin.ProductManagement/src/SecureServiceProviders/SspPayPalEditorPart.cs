/*
 * Edit form for a payment provider that shows the provider name read-only, shows the site address
 * as a link that opens the site, and edits the account e-mail. Each control is bound to the
 * same-named member of the editing task. Its own Done and Cancel buttons stand in for the standard
 * buttons, which are hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.UI;
using Janus.Windows.GridEX.EditControls;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	/// <summary>
	/// Summary description for SspPayPalEditorPart.
	/// </summary>
	public class SspPayPalEditorPart : BaseRowEditor
	{
		protected System.Windows.Forms.Label label1;
		/// <summary>
		/// Disabled in the designer, so the bound name is shown but cannot be edited.
		/// </summary>
		protected Janus.Windows.GridEX.EditControls.EditBox txtName;
		protected System.Windows.Forms.Label lblURL;
		protected System.Windows.Forms.Label lblEmail;
		/// <summary>
		/// Typed text is forced to lower case before it reaches the bound Email.
		/// </summary>
		protected Janus.Windows.GridEX.EditControls.EditBox txtEmail;
		/// <summary>
		/// Docked to the bottom of pnlControls, so its 40-pixel height at y 376 exactly fills the
		/// 416-pixel panel and keeps Done and Cancel below the fields.
		/// </summary>
		private System.Windows.Forms.Panel pnlWizardButtons;
		/// <summary>
		/// Returns DialogResult.OK, while butCancel returns DialogResult.Cancel.
		/// </summary>
		protected Janus.Windows.EditControls.UIButton butDone;
		protected Janus.Windows.EditControls.UIButton butCancel;
		/// <summary>
		/// Its LinkText comes from the task's URL through BindControls; the designer text is only a
		/// placeholder until binding.
		/// </summary>
		private ZalmeLin.Framework.Components.LinkLabelEx llUrl;
		private System.ComponentModel.IContainer components = null;
	
		public SspPayPalEditorPart()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SspPayPalEditorPart));
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblURL = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new Janus.Windows.GridEX.EditControls.EditBox();
			this.pnlWizardButtons = new System.Windows.Forms.Panel();
			this.butDone = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.llUrl = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.pnlControls.SuspendLayout();
			this.pnlWizardButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.llUrl);
			this.pnlControls.Controls.Add(this.pnlWizardButtons);
			this.pnlControls.Controls.Add(this.lblEmail);
			this.pnlControls.Controls.Add(this.txtEmail);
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
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtName.AutoScroll = false;
			this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.txtName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Border;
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
			this.lblURL.Location = new System.Drawing.Point(16, 52);
			this.lblURL.Name = "lblURL";
			this.lblURL.Size = new System.Drawing.Size(24, 17);
			this.lblURL.TabIndex = 2;
			this.lblURL.Text = "URL";
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(16, 84);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(31, 17);
			this.lblEmail.TabIndex = 4;
			this.lblEmail.Text = "Email";
			// 
			// txtEmail
			// 
			this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtEmail.AutoScroll = false;
			this.txtEmail.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtEmail.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtEmail.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.txtEmail.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtEmail.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtEmail.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Border;
			this.txtEmail.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtEmail.Location = new System.Drawing.Point(104, 80);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(456, 21);
			this.txtEmail.TabIndex = 5;
			this.txtEmail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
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
			this.pnlWizardButtons.TabIndex = 6;
			// 
			// butDone
			// 
			this.butDone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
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
			this.butDone.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.butDone.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butDone.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butDone.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.butDone.TabIndex = 0;
			this.butDone.Text = "Done";
			this.butDone.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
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
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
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
			this.llUrl.Location = new System.Drawing.Point(104, 50);
			this.llUrl.Name = "llUrl";
			this.llUrl.Size = new System.Drawing.Size(456, 17);
			this.llUrl.TabIndex = 7;
			this.llUrl.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.llUrl.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// SspPayPalEditorPart
			// 
			this.Name = "SspPayPalEditorPart";
			this.PnlButtonsVisible = false;
			this.Size = new System.Drawing.Size(576, 456);
			this.StandardButtonsVisible = false;
			this.pnlControls.ResumeLayout(false);
			this.pnlWizardButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Each binding links a control member to a task member by name, so the names must match
		/// the task's properties: Name and URL come from SspEditorTask, and Email comes from
		/// SSPPayPalEditorTask. Renaming either side breaks the link.
		/// </summary>
		protected override void BindControls()
		{
			// Base bindings are set up before the ones added here.
			base.BindControls ();
			this.BindMember ( this.txtName, "Text", "Name" );
			this.BindMember ( this.llUrl, "LinkText", "URL" );
			// Clicking the link opens the provider site through the task's GoToProviderSite.
			this.BindMember ( this.llUrl, "LinkClicked", "GoToProviderSite" );
			// The edited value lands in the configuration entity's Email. The task's Validate
			// later checks its format and may start the browser setup.
			this.BindMember ( this.txtEmail, "Text", "Email" );
		}

	}
}
