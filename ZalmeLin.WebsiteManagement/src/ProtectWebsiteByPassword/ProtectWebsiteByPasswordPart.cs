/*
 * Draws the password form, with an enable checkbox, password and confirmation boxes, and Done and
 * Cancel buttons that close with OK or Cancel. BindControls ties these controls to the task's
 * Password, ConfirmedPassword and UsePassword members, so the form itself holds no password logic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.EditControls;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.ProtectWebsiteByPassword
{
	/// <summary>
	/// The controls are protected so that derived parts can reach them.
	/// </summary>
	public class ProtectWebsiteByPasswordPart : UiPart
	{
		protected Janus.Windows.EditControls.UICheckBox cbxUsePassword;
		private System.Windows.Forms.Panel pnlButtons;
		protected Janus.Windows.EditControls.UIButton butOK;
		protected Janus.Windows.EditControls.UIButton butCancel;
		protected System.Windows.Forms.Label lblConfirmPassword;
		protected System.Windows.Forms.Label lblPassword;
		protected Janus.Windows.GridEX.EditControls.EditBox txtConfirmedPassword;
		protected Janus.Windows.GridEX.EditControls.EditBox txtPassword;
		protected System.Windows.Forms.Label lblIntro;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public ProtectWebsiteByPasswordPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. The child controls are released
			// through the base call.
			if (disposing)
			{
				if (components != null) 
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
			this.cbxUsePassword = new Janus.Windows.EditControls.UICheckBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.butOK = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtConfirmedPassword = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtPassword = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblIntro = new System.Windows.Forms.Label();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbxUsePassword
			// 
			this.cbxUsePassword.Checked = true;
			this.cbxUsePassword.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxUsePassword.Location = new System.Drawing.Point(16, 56);
			this.cbxUsePassword.Name = "cbxUsePassword";
			this.cbxUsePassword.Size = new System.Drawing.Size(336, 23);
			this.cbxUsePassword.TabIndex = 19;
			this.cbxUsePassword.Text = "Password Protected";
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlButtons.Controls.Add(this.butOK);
			this.pnlButtons.Controls.Add(this.butCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 176);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(368, 48);
			this.pnlButtons.TabIndex = 20;
			// 
			// butOK
			// 
			this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butOK.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butOK.Location = new System.Drawing.Point(184, 12);
			this.butOK.Name = "butOK";
			this.butOK.ShowFocusRectangle = false;
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.TabIndex = 0;
			this.butOK.Text = "Done";
			this.butOK.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(278, 12);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 24);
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
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.AutoSize = true;
			this.lblConfirmPassword.BackColor = System.Drawing.Color.White;
			this.lblConfirmPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblConfirmPassword.Location = new System.Drawing.Point(16, 136);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(94, 17);
			this.lblConfirmPassword.TabIndex = 16;
			this.lblConfirmPassword.Text = "Confirm Password";
			this.lblConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.BackColor = System.Drawing.Color.White;
			this.lblPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPassword.Location = new System.Drawing.Point(16, 96);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(81, 17);
			this.lblPassword.TabIndex = 14;
			this.lblPassword.Text = "Enter Password";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtConfirmedPassword
			// 
			this.txtConfirmedPassword.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtConfirmedPassword.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtConfirmedPassword.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtConfirmedPassword.ButtonFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtConfirmedPassword.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.NonClientAndEdit;
			this.txtConfirmedPassword.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtConfirmedPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtConfirmedPassword.Location = new System.Drawing.Point(136, 136);
			this.txtConfirmedPassword.MaxLength = 50;
			this.txtConfirmedPassword.Name = "txtConfirmedPassword";
			this.txtConfirmedPassword.PasswordChar = '*';
			this.txtConfirmedPassword.Size = new System.Drawing.Size(216, 21);
			this.txtConfirmedPassword.TabIndex = 15;
			this.txtConfirmedPassword.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// txtPassword
			// 
			this.txtPassword.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtPassword.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtPassword.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtPassword.ButtonFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtPassword.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.NonClientAndEdit;
			this.txtPassword.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtPassword.Location = new System.Drawing.Point(136, 96);
			this.txtPassword.MaxLength = 50;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(216, 21);
			this.txtPassword.TabIndex = 13;
			this.txtPassword.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblIntro
			// 
			this.lblIntro.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIntro.Location = new System.Drawing.Point(16, 16);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(336, 32);
			this.lblIntro.TabIndex = 33;
			this.lblIntro.Text = "Protect access to update your website by inserting a password.  You must enter th" +
				"e password every time you open this program.";
			// 
			// ProtectWebsiteByPasswordPart
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblIntro);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.cbxUsePassword);
			this.Controls.Add(this.lblConfirmPassword);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtConfirmedPassword);
			this.Controls.Add(this.txtPassword);
			this.Name = "ProtectWebsiteByPasswordPart";
			this.Size = new System.Drawing.Size(368, 224);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
    /// <summary>
    /// Both text boxes bind Enabled to the same UsePassword member as the checkbox. Clearing the
    /// checkbox therefore disables password entry, and checking it enables entry again.
    /// </summary>
    protected override void BindControls()
    {
      base.BindControls();

      BindMember(txtPassword, "Text", "Password");
      BindMember(txtConfirmedPassword, "Text", "ConfirmedPassword");
      BindMember(cbxUsePassword, "Checked", "UsePassword");
      BindMember(txtPassword, "Enabled", "UsePassword");
      BindMember(txtConfirmedPassword, "Enabled", "UsePassword");
    }
	}
}
