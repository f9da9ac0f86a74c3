/*
 * The dialog of ChangeWebsiteNameTask: the name box bound to the task's WebsiteName, and Done and
 * Cancel buttons that close with OK or Cancel.
 */
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.ChangeWebsiteName
{
	public class ChangeWebsiteNamePart : UiPart
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		/// <summary>
		/// Done and Cancel carry DialogResult OK and Cancel, which close the hosting dialog with
		/// that result; they have no click handlers here.
		/// </summary>
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.ComponentModel.Container components = null;

		public ChangeWebsiteNamePart()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(96, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Website name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 14);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(236, 20);
			this.txtName.TabIndex = 1;
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(184, 52);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.TabIndex = 2;
			this.butOK.Text = "Done";
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(268, 52);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "Cancel";
			// 
			// ChangeWebsiteNamePart
			// 
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Name = "ChangeWebsiteNamePart";
			this.Size = new System.Drawing.Size(360, 88);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();
			// The box edits the task's WebsiteName directly; trimming and the empty-name check
			// happen in the task's Validate and Commit, not here.
			BindMember(txtName, "Text", "WebsiteName");
		}
	}
}
