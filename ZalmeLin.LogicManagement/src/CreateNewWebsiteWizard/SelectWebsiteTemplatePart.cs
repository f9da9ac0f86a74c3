/*
 * Fills the category list from the wizard task and binds the chosen category, preview image,
 * template name and buttons. It lists the task's templates as thumbnails and rebuilds that list
 * whenever the task raises TemplatesChanged. Picking an item writes its template descriptor back
 * to the task. The TemplatesChanged subscription made in BindControls is removed in
 * UnBindControls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.TemplateManagement;
using static ZalmeLin.Framework.FeatureSet;

namespace ZalmeLin.LogicManagement.CreateNewWebsiteWizard
{
	/// <summary>
	/// Second step of the new-website wizard: the template, chosen from the templates of a category.
	/// </summary>
	public class SelectWebsiteTemplatePart : UiPart
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.ComboBox cmbCategory;
		private System.Windows.Forms.ListView lvTemplates;
		private System.Windows.Forms.PictureBox pbPreview;
		private System.Windows.Forms.Label lblTemplateName;
		private System.Windows.Forms.LinkLabel lnkOnlineGallery;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private Container components = null;

		public SelectWebsiteTemplatePart()
		{
			InitializeComponent();

			this.Text = "Select Template";
		}

		private CreateWebsiteWizardTask WizardTask
		{
			get { return (CreateWebsiteWizardTask)ModelObject; }
		}

		protected override void BindControls()
		{
			cmbCategory.Items.Clear();
			cmbCategory.Items.AddRange(WizardTask.TemplateCategories);
			// Hides the gallery link when the feature set has no online gallery.
			lnkOnlineGallery.Visible = Features.UseOnLineGallery;

			base.BindMember(cmbCategory, "Text", "SelectedTemplateCategory");
			base.BindReadonly(pbPreview, "Image", "TemplatePreview");
			base.BindReadonly(lblTemplateName, "Text", "TemplateDescriptorName");
			base.BindMember(lnkOnlineGallery, "LinkClicked", "ViewOnlineGallery");
			base.BindMember(btnBack, "Click", "PrevStep");
			base.BindMember(btnNext, "Click", "NextStep");

			// Subscribed and then filled once, so the list shows the current templates at once.
			// UnBindControls must remove the handler, or the task keeps calling this part.
			WizardTask.TemplatesChanged += new EventHandler(task_TemplatesChanged);
			FillTemplates();
		}

		protected override void UnBindControls()
		{
			// A new delegate removes the earlier one because delegates compare equal by target and
			// method.
			WizardTask.TemplatesChanged -= new EventHandler(task_TemplatesChanged);
			base.UnBindControls();
		}

		private void task_TemplatesChanged(object sender, EventArgs e)
		{
			FillTemplates();
		}

		private void FillTemplates()
		{
			TemplateCollection templates = WizardTask.Templates;
			lvTemplates.BeginUpdate();
			lvTemplates.Items.Clear();
			// Each item uses image index i, so the i-th thumbnail goes with the i-th template.
			lvTemplates.LargeImageList = templates.Thumbnails;
			for (int i = 0; i < templates.Count; i++)
			{
				ListViewItem item = new ListViewItem(templates[i].TemplateName, i);
				item.Tag = templates[i];
				lvTemplates.Items.Add(item);
				// A reference comparison: the task's current descriptor is reselected only if the
				// new collection holds that same object.
				if (templates[i] == WizardTask.TemplateDescriptor)
				{
					item.Selected = true;
				}
			}
			lvTemplates.EndUpdate();
		}

		private void lvTemplates_SelectedIndexChanged(object sender, EventArgs e)
		{
			// MultiSelect is off, so at most one item is selected; when the list is cleared none
			// is, and the task keeps its choice.
			if (lvTemplates.SelectedItems.Count > 0 && IsBinded)
			{
				WizardTask.TemplateDescriptor = (ITemplateDescriptor)lvTemplates.SelectedItems[0].Tag;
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
			this.lblCategory = new System.Windows.Forms.Label();
			this.cmbCategory = new System.Windows.Forms.ComboBox();
			this.lvTemplates = new System.Windows.Forms.ListView();
			this.pbPreview = new System.Windows.Forms.PictureBox();
			this.lblTemplateName = new System.Windows.Forms.Label();
			this.lnkOnlineGallery = new System.Windows.Forms.LinkLabel();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(24, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(560, 28);
			this.lblTitle.Text = "Choose a template for your website.";
			// 
			// lblCategory
			// 
			this.lblCategory.Location = new System.Drawing.Point(24, 56);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(120, 20);
			this.lblCategory.Text = "Template category:";
			// 
			// cmbCategory
			// 
			this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory.Location = new System.Drawing.Point(152, 56);
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(220, 21);
			this.cmbCategory.TabIndex = 0;
			// 
			// lvTemplates
			// 
			this.lvTemplates.HideSelection = false;
			this.lvTemplates.Location = new System.Drawing.Point(24, 88);
			this.lvTemplates.MultiSelect = false;
			this.lvTemplates.Name = "lvTemplates";
			this.lvTemplates.Size = new System.Drawing.Size(348, 296);
			this.lvTemplates.TabIndex = 1;
			this.lvTemplates.SelectedIndexChanged += new System.EventHandler(this.lvTemplates_SelectedIndexChanged);
			// 
			// pbPreview
			// 
			this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbPreview.Location = new System.Drawing.Point(388, 88);
			this.pbPreview.Name = "pbPreview";
			this.pbPreview.Size = new System.Drawing.Size(236, 236);
			this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// lblTemplateName
			// 
			this.lblTemplateName.Location = new System.Drawing.Point(388, 332);
			this.lblTemplateName.Name = "lblTemplateName";
			this.lblTemplateName.Size = new System.Drawing.Size(236, 20);
			// 
			// lnkOnlineGallery
			// 
			this.lnkOnlineGallery.Location = new System.Drawing.Point(388, 360);
			this.lnkOnlineGallery.Name = "lnkOnlineGallery";
			this.lnkOnlineGallery.Size = new System.Drawing.Size(236, 20);
			this.lnkOnlineGallery.TabIndex = 2;
			this.lnkOnlineGallery.TabStop = true;
			this.lnkOnlineGallery.Text = "More templates in the online gallery";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnBack);
			this.pnlButtons.Controls.Add(this.btnNext);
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
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point(544, 10);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 22);
			this.btnNext.TabIndex = 3;
			this.btnNext.Text = "Next >";
			// 
			// SelectWebsiteTemplatePart
			// 
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.cmbCategory);
			this.Controls.Add(this.lvTemplates);
			this.Controls.Add(this.pbPreview);
			this.Controls.Add(this.lblTemplateName);
			this.Controls.Add(this.lnkOnlineGallery);
			this.Controls.Add(this.pnlButtons);
			this.Name = "SelectWebsiteTemplatePart";
			this.Size = new System.Drawing.Size(640, 440);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
