/*
 * The dialog of VerifyWebsitePasswordTask: one password box bound to the task's Password, and
 * Done and Cancel buttons that close with OK or Cancel.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.VerifyWebsitePassword
{
	public class VerifyWebsitePasswordPart : UiPart
	{
		private System.Windows.Forms.Label lblIntro;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		/// <summary>
		/// DialogResult OK and Cancel let the buttons close a modal host with that result without
		/// click handlers.
		/// </summary>
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		/// <summary>
		/// Stays null; Dispose checks it before use.
		/// </summary>
		private Container components = null;

		public VerifyWebsitePasswordPart()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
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
		private void InitializeComponent()
		{
			this.lblIntro = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblIntro
			// 
			this.lblIntro.Location = new System.Drawing.Point(12, 12);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(336, 32);
			this.lblIntro.TabIndex = 0;
			this.lblIntro.Text = "This website is password protected. Enter the password to open it.";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 56);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(80, 20);
			this.lblPassword.TabIndex = 1;
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(96, 54);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(252, 20);
			this.txtPassword.TabIndex = 2;
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(184, 92);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.TabIndex = 3;
			this.butOK.Text = "Done";
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(268, 92);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.TabIndex = 4;
			this.butCancel.Text = "Cancel";
			// 
			// VerifyWebsitePasswordPart
			// 
			this.Controls.Add(this.lblIntro);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Name = "VerifyWebsitePasswordPart";
			this.Size = new System.Drawing.Size(360, 128);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();
			// The entered text reaches the task only through this binding; masking with '*' is set
			// in InitializeComponent.
			BindMember(txtPassword, "Text", "Password");
		}
	}
}
