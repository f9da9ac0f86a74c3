/*
 * Maps the wizard task's objective and sell region to fixed combo box texts through parallel
 * arrays. It selects the task's values when the part is bound and writes a new selection back to
 * the task whenever an index changes after that. The payment checkbox and the Back and Create
 * buttons are tied to task members through the framework's bindings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.WebsiteService;

namespace ZalmeLin.LogicManagement.CreateNewWebsiteWizard
{
	/// <summary>
	/// Last step of the new-website wizard: what the website is for, where it sells and whether it
	/// takes payments online; Create finishes the wizard and creates the website.
	/// </summary>
	public class CreateWebsitePart : UiPart
	{
		/// <summary>
		/// Objectives and ObjectiveTexts are parallel: combo index i stands for Objectives[i], so
		/// both arrays must keep the same order and length.
		/// </summary>
		private static readonly BusinessObjectives[] Objectives = new BusinessObjectives[] {
			BusinessObjectives.Information, BusinessObjectives.MerchandiseOnline, BusinessObjectives.ShoppingCart };
		private static readonly string[] ObjectiveTexts = new string[] {
			"Information about my business", "Information and products", "Information and an online shop" };
		/// <summary>
		/// Paired with RegionTexts the same way, e.g. index 2, "United Kingdom", maps to
		/// SellRegion.UnitedKingdom.
		/// </summary>
		private static readonly SellRegion[] Regions = new SellRegion[] {
			SellRegion.All, SellRegion.WorldOverExcludingCanada, SellRegion.UnitedKingdom, SellRegion.UnitedStates };
		private static readonly string[] RegionTexts = new string[] {
			"All the world", "World over, excluding Canada", "United Kingdom", "United States" };

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblObjectives;
		private System.Windows.Forms.ComboBox cmbObjectives;
		private System.Windows.Forms.Label lblRegion;
		private System.Windows.Forms.ComboBox cmbRegion;
		private System.Windows.Forms.CheckBox chkPaymentsOnline;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnCreate;
		private Container components = null;

		public CreateWebsitePart()
		{
			InitializeComponent();

			this.Text = "Create Website";
			// Items are added once here, and BindControls only chooses among them by index.
			cmbObjectives.Items.AddRange(ObjectiveTexts);
			cmbRegion.Items.AddRange(RegionTexts);
		}

		private CreateWebsiteWizardTask WizardTask
		{
			get { return (CreateWebsiteWizardTask)ModelObject; }
		}

		protected override void BindControls()
		{
			// IndexOf gives -1 for a value not in the array; Math.Max turns that into 0, so an
			// unlisted objective shows the first entry.
			cmbObjectives.SelectedIndex = Math.Max(0, Array.IndexOf(Objectives, WizardTask.BusinessObjectives));
			cmbRegion.SelectedIndex = Math.Max(0, Array.IndexOf(Regions, WizardTask.SellRegion));

			// The checkbox is enabled from SellOptionAvaliable through a read-only binding, and
			// its Checked state is bound to PaymentsOnline.
			base.BindReadonly(chkPaymentsOnline, "Enabled", "SellOptionAvaliable");
			base.BindMember(chkPaymentsOnline, "Checked", "PaymentsOnline");
			base.BindMember(btnBack, "Click", "PrevStep");
			base.BindMember(btnCreate, "Click", "Finish");
		}

		private void cmbObjectives_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Writes back only while IsBinded is set, and skips -1 (no selection) so the array
			// index stays in range.
			if (IsBinded && cmbObjectives.SelectedIndex >= 0)
			{
				WizardTask.BusinessObjectives = Objectives[cmbObjectives.SelectedIndex];
			}
		}

		private void cmbRegion_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (IsBinded && cmbRegion.SelectedIndex >= 0)
			{
				WizardTask.SellRegion = Regions[cmbRegion.SelectedIndex];
			}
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
			this.lblObjectives = new System.Windows.Forms.Label();
			this.cmbObjectives = new System.Windows.Forms.ComboBox();
			this.lblRegion = new System.Windows.Forms.Label();
			this.cmbRegion = new System.Windows.Forms.ComboBox();
			this.chkPaymentsOnline = new System.Windows.Forms.CheckBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnCreate = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(24, 24);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(560, 28);
			this.lblTitle.Text = "Almost done: tell us how your website will work.";
			// 
			// lblObjectives
			// 
			this.lblObjectives.Location = new System.Drawing.Point(24, 72);
			this.lblObjectives.Name = "lblObjectives";
			this.lblObjectives.Size = new System.Drawing.Size(200, 20);
			this.lblObjectives.Text = "My website will show:";
			// 
			// cmbObjectives
			// 
			this.cmbObjectives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbObjectives.Location = new System.Drawing.Point(224, 72);
			this.cmbObjectives.Name = "cmbObjectives";
			this.cmbObjectives.Size = new System.Drawing.Size(300, 21);
			this.cmbObjectives.TabIndex = 0;
			this.cmbObjectives.SelectedIndexChanged += new System.EventHandler(this.cmbObjectives_SelectedIndexChanged);
			// 
			// lblRegion
			// 
			this.lblRegion.Location = new System.Drawing.Point(24, 104);
			this.lblRegion.Name = "lblRegion";
			this.lblRegion.Size = new System.Drawing.Size(200, 20);
			this.lblRegion.Text = "I sell to:";
			// 
			// cmbRegion
			// 
			this.cmbRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRegion.Location = new System.Drawing.Point(224, 104);
			this.cmbRegion.Name = "cmbRegion";
			this.cmbRegion.Size = new System.Drawing.Size(300, 21);
			this.cmbRegion.TabIndex = 1;
			this.cmbRegion.SelectedIndexChanged += new System.EventHandler(this.cmbRegion_SelectedIndexChanged);
			// 
			// chkPaymentsOnline
			// 
			this.chkPaymentsOnline.Location = new System.Drawing.Point(224, 136);
			this.chkPaymentsOnline.Name = "chkPaymentsOnline";
			this.chkPaymentsOnline.Size = new System.Drawing.Size(300, 20);
			this.chkPaymentsOnline.TabIndex = 2;
			this.chkPaymentsOnline.Text = "Take payments online";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnBack);
			this.pnlButtons.Controls.Add(this.btnCreate);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 400);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(640, 40);
			// 
			// btnBack
			// 
			this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBack.Location = new System.Drawing.Point(456, 10);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(80, 22);
			this.btnBack.TabIndex = 4;
			this.btnBack.Text = "< Back";
			// 
			// btnCreate
			// 
			this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCreate.Location = new System.Drawing.Point(544, 10);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(80, 22);
			this.btnCreate.TabIndex = 3;
			this.btnCreate.Text = "Create";
			// 
			// CreateWebsitePart
			// 
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblObjectives);
			this.Controls.Add(this.cmbObjectives);
			this.Controls.Add(this.lblRegion);
			this.Controls.Add(this.cmbRegion);
			this.Controls.Add(this.chkPaymentsOnline);
			this.Controls.Add(this.pnlButtons);
			this.Name = "CreateWebsitePart";
			this.Size = new System.Drawing.Size(640, 440);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
