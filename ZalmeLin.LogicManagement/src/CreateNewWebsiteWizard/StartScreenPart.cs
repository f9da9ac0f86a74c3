/*
 * Builds the first screen of the new-website wizard as a UiPart and ties its controls to a
 * CreateWebsiteWizardTask model. The task supplies the category list, and the name and category
 * text and the three buttons are then bound to task members by name. InitializeComponent fixes the
 * layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.LogicManagement.CreateNewWebsiteWizard
{
	/// <summary>
	/// First step of the new-website wizard: the website's name and business category, or opening an
	/// existing website instead.
	/// </summary>
	public class StartScreenPart : UiPart
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.ComboBox cmbCategory;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnNext;
		private Container components = null;

		public StartScreenPart()
		{
			InitializeComponent();

			this.Text = "Create New Website";
		}

		protected override void BindControls()
		{
			// The cast throws if the part is given any other model type, so this part works only
			// with CreateWebsiteWizardTask.
			CreateWebsiteWizardTask task = (CreateWebsiteWizardTask)ModelObject;
			// Clearing first means a repeated BindControls call replaces the categories instead of
			// appending a second copy. The list is filled before the combo's Text is bound, so a
			// bound category can match an item.
			cmbCategory.Items.Clear();
			cmbCategory.Items.AddRange(task.BusinessCategories);

			base.BindMember(txtName, "Text", "Name");
			base.BindMember(cmbCategory, "Text", "BusinessCategory");
			base.BindMember(btnOpen, "Click", "WebsiteOpen");
			base.BindMember(btnExit, "Click", "Exit");
			base.BindMember(btnNext, "Click", "NextStep");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblCategory = new System.Windows.Forms.Label();
			this.cmbCategory = new System.Windows.Forms.ComboBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(24, 24);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(560, 28);
			this.lblTitle.Text = "Welcome! Let's create your new website.";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(24, 72);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(200, 20);
			this.lblName.Text = "Website name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(224, 72);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(300, 20);
			this.txtName.TabIndex = 0;
			// 
			// lblCategory
			// 
			this.lblCategory.Location = new System.Drawing.Point(24, 104);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(200, 20);
			this.lblCategory.Text = "Business category:";
			// 
			// cmbCategory
			// 
			this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory.Location = new System.Drawing.Point(224, 104);
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(300, 21);
			this.cmbCategory.TabIndex = 1;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnOpen);
			this.pnlButtons.Controls.Add(this.btnExit);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 400);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(640, 40);
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(16, 10);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(160, 22);
			this.btnOpen.TabIndex = 4;
			this.btnOpen.Text = "Open Existing Website...";
			// 
			// btnExit
			// 
			this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExit.Location = new System.Drawing.Point(456, 10);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(80, 22);
			this.btnExit.TabIndex = 3;
			this.btnExit.Text = "Exit";
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point(544, 10);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 22);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next >";
			// 
			// StartScreenPart
			// 
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.cmbCategory);
			this.Controls.Add(this.pnlButtons);
			this.Name = "StartScreenPart";
			this.Size = new System.Drawing.Size(640, 440);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
