/*
 * The dialog of ChangeWebsiteTemplateTask: a business category, the templates compatible with the
 * website in that category, the chosen template's preview, a link to the online gallery, and OK
 * and Cancel.
 */
using System;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.TemplateManagement;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	public class ChangeWebsiteTemplatePart : UiPart
	{
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.ComboBox cbCategory;
		private System.Windows.Forms.ListBox lbTemplates;
		private System.Windows.Forms.PictureBox picPreview;
		private System.Windows.Forms.LinkLabel llViewOnlineGallery;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True while the part itself fills the combo box or the list, so the SelectedIndexChanged
		/// handlers do not send these programmatic selections back to the controller.
		/// </summary>
		private bool filling = false;

		public ChangeWebsiteTemplatePart()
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
			this.lblCategory = new System.Windows.Forms.Label();
			this.cbCategory = new System.Windows.Forms.ComboBox();
			this.lbTemplates = new System.Windows.Forms.ListBox();
			this.picPreview = new System.Windows.Forms.PictureBox();
			this.llViewOnlineGallery = new System.Windows.Forms.LinkLabel();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCategory
			// 
			this.lblCategory.Location = new System.Drawing.Point(12, 14);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(120, 20);
			this.lblCategory.TabIndex = 0;
			this.lblCategory.Text = "Business category:";
			// 
			// cbCategory
			// 
			this.cbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCategory.Location = new System.Drawing.Point(136, 12);
			this.cbCategory.Name = "cbCategory";
			this.cbCategory.Size = new System.Drawing.Size(212, 21);
			this.cbCategory.TabIndex = 1;
			this.cbCategory.SelectedIndexChanged += new System.EventHandler(this.cbCategory_SelectedIndexChanged);
			// 
			// lbTemplates
			// 
			this.lbTemplates.Location = new System.Drawing.Point(12, 44);
			this.lbTemplates.Name = "lbTemplates";
			this.lbTemplates.Size = new System.Drawing.Size(180, 212);
			this.lbTemplates.TabIndex = 2;
			this.lbTemplates.SelectedIndexChanged += new System.EventHandler(this.lbTemplates_SelectedIndexChanged);
			// 
			// picPreview
			// 
			this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picPreview.Location = new System.Drawing.Point(200, 44);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(288, 212);
			this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPreview.TabIndex = 3;
			this.picPreview.TabStop = false;
			// 
			// llViewOnlineGallery
			// 
			this.llViewOnlineGallery.Location = new System.Drawing.Point(12, 270);
			this.llViewOnlineGallery.Name = "llViewOnlineGallery";
			this.llViewOnlineGallery.Size = new System.Drawing.Size(180, 20);
			this.llViewOnlineGallery.TabIndex = 4;
			this.llViewOnlineGallery.TabStop = true;
			this.llViewOnlineGallery.Text = "View online template gallery";
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(324, 266);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.TabIndex = 5;
			this.butOK.Text = "OK";
			// 
			// butCancel
			// 
			this.butCancel.Location = new System.Drawing.Point(408, 266);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.TabIndex = 6;
			this.butCancel.Text = "Cancel";
			// 
			// ChangeWebsiteTemplatePart
			// 
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.cbCategory);
			this.Controls.Add(this.lbTemplates);
			this.Controls.Add(this.picPreview);
			this.Controls.Add(this.llViewOnlineGallery);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Name = "ChangeWebsiteTemplatePart";
			this.Size = new System.Drawing.Size(500, 302);
			this.ResumeLayout(false);
		}
		#endregion

		private ChangeWebsiteTemplateTask Controller
		{
			get { return (ChangeWebsiteTemplateTask)GetController(); }
		}

		protected override void BindControls()
		{
			base.BindControls();
			// Each call pairs a control's member with the controller member of the given name; the
			// part has no click handlers of its own.
			BindMember(butOK, "Click", "Finish");
			BindMember(butCancel, "Click", "Cancel");
			BindMember(llViewOnlineGallery, "LinkClicked", "ViewOnlineGallery");
			BindMember(picPreview, "Image", "Preview");
			// Binds this part's RefreshTemplates to the controller's TemplatesChanged, so the list
			// is rebuilt whenever that event fires.
			BindMember(this, "RefreshTemplates", "TemplatesChanged");

			// Setting SelectedItem raises SelectedIndexChanged, which without the flag would write
			// the same category back to the controller.
			filling = true;
			cbCategory.Items.Clear();
			cbCategory.Items.AddRange(Controller.TemplateCategories);
			cbCategory.SelectedItem = Controller.SelectedTemplateCategory;
			filling = false;
			// Runs after the flag is cleared because RefreshTemplates sets and clears the flag
			// itself.
			RefreshTemplates();
		}

		public void RefreshTemplates()
		{
			filling = true;
			try
			{
				lbTemplates.Items.Clear();
				foreach (ITemplateDescriptor descriptor in Controller.Templates)
				{
					int index = lbTemplates.Items.Add(descriptor.TemplateName);
					// When several templates share the controller's Name, the last one stays
					// selected; when none matches, nothing is selected.
					if (descriptor.TemplateName == Controller.Name)
					{
						lbTemplates.SelectedIndex = index;
					}
				}
			}
			finally
			{
				// Cleared in finally, so an exception from Controller.Templates does not leave
				// both handlers muted.
				filling = false;
			}
		}

		private void cbCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!filling && cbCategory.SelectedItem != null)
			{
				Controller.SelectedTemplateCategory = (string)cbCategory.SelectedItem;
			}
		}

		private void lbTemplates_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!filling && lbTemplates.SelectedItem != null)
			{
				// Only user selections reach the controller, stored by template name.
				Controller.Name = (string)lbTemplates.SelectedItem;
			}
		}
	}
}
