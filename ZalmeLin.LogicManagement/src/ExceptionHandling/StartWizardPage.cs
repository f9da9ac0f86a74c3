/*
 * Shows one full-page label that explains the support request wizard; the page adds no behaviour
 * beyond its layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeLin.LogicManagement.ExceptionHandling
{
	/// <summary>
	/// First page of the support request wizard: tells the user what the wizard does.
	/// </summary>
	public class StartWizardPage : BaseSupportWizardPage
	{
		private System.Windows.Forms.Label lblInfo;

		public StartWizardPage()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.BackColor = System.Drawing.Color.White;
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Padding = new System.Windows.Forms.Padding(11);
			this.lblInfo.TabIndex = 5;
			this.lblInfo.Text = "An unexpected error has occurred. This wizard collects your contact details, a description of " +
				"the problem and information about your system and website, so that our Customer Services Support " +
				"can resolve the matter.\r\n\r\nClick Next to continue.";
			// 
			// StartWizardPage
			// 
			this.Caption = "Support Request Wizard";
			this.Controls.Add(this.lblInfo);
			this.Description = "Welcome to the Support Request Wizard.";
			this.Name = "StartWizardPage";
			this.Size = new System.Drawing.Size(544, 348);
			this.Controls.SetChildIndex(this.lblInfo, 0);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
