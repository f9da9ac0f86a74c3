/*
 * Editor page where the user picks how categories are listed, as links or as thumbnails, using two
 * radio buttons on the common tab. The choice is held in viewType and exposed as
 * CategoriesViewType, which BindControls binds on the page itself. Each rbLink change raises
 * ViewTypeChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CategoryListSection
{
	public class CategoryListContentBlockEditorPage : ContentBlockEditorPage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		#region ViewTypeChanged event

		public event EventHandler ViewTypeChanged;

		public void NotifyViewTypeChanged()
		{
			if (ViewTypeChanged != null)
			{				
				ViewTypeChanged(this, EventArgs.Empty);
			}
		}

		#endregion ViewTypeChanged event
	

		/// <summary>
		/// The designer's initial check of rbLink does not set this field, because the
		/// CheckedChanged handler is attached after that assignment. It keeps the enum default
		/// until the setter or a button toggle runs.
		/// </summary>
		private CategoryListView viewType;
		
		private Janus.Windows.EditControls.UIGroupBox gbViewChoice;
		private Janus.Windows.EditControls.UIRadioButton rbThumbnail;
		private Janus.Windows.EditControls.UIRadioButton rbLink;
		protected System.Windows.Forms.Label lblIntro;
		protected System.Windows.Forms.Label label1;

		public CategoryListContentBlockEditorPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
						
			InitMainTab();
		}

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CategoryListContentBlockEditorPage));
			this.gbViewChoice = new Janus.Windows.EditControls.UIGroupBox();
			this.rbThumbnail = new Janus.Windows.EditControls.UIRadioButton();
			this.rbLink = new Janus.Windows.EditControls.UIRadioButton();
			this.lblIntro = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.tpCommon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbViewChoice)).BeginInit();
			this.gbViewChoice.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcMain
			// 
			this.tcMain.Name = "tcMain";
			this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.lblIntro);
			this.tpCommon.Controls.Add(this.label1);
			this.tpCommon.Controls.Add(this.gbViewChoice);
			this.tpCommon.Location = new System.Drawing.Point(1, 22);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(508, 327);
			this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			// 
			// gbViewChoice
			// 
			this.gbViewChoice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.gbViewChoice.BackColor = System.Drawing.Color.Transparent;
			this.gbViewChoice.Controls.Add(this.rbThumbnail);
			this.gbViewChoice.Controls.Add(this.rbLink);
			this.gbViewChoice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.gbViewChoice.Location = new System.Drawing.Point(16, 32);
			this.gbViewChoice.Name = "gbViewChoice";
			this.gbViewChoice.Size = new System.Drawing.Size(480, 88);
			this.gbViewChoice.TabIndex = 0;
			this.gbViewChoice.Text = "Category View";
			this.gbViewChoice.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// rbThumbnail
			// 
			this.rbThumbnail.BackColor = System.Drawing.Color.Transparent;
			this.rbThumbnail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.rbThumbnail.ForeColor = System.Drawing.Color.Black;
			this.rbThumbnail.Location = new System.Drawing.Point(16, 56);
			this.rbThumbnail.Name = "rbThumbnail";
			this.rbThumbnail.Size = new System.Drawing.Size(104, 24);
			this.rbThumbnail.TabIndex = 1;
			this.rbThumbnail.Text = "Thumbnail View";
			this.rbThumbnail.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// rbLink
			// 
			this.rbLink.BackColor = System.Drawing.Color.Transparent;
			this.rbLink.Checked = true;
			this.rbLink.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.rbLink.ForeColor = System.Drawing.Color.Black;
			this.rbLink.Location = new System.Drawing.Point(16, 24);
			this.rbLink.Name = "rbLink";
			this.rbLink.Size = new System.Drawing.Size(112, 24);
			this.rbLink.TabIndex = 0;
			this.rbLink.TabStop = true;
			this.rbLink.Text = "Link View";
			this.rbLink.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.rbLink.CheckedChanged += new System.EventHandler(this.rbLink_CheckedChanged);
			// 
			// lblIntro
			// 
			this.lblIntro.AutoSize = true;
			this.lblIntro.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIntro.Location = new System.Drawing.Point(16, 16);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(349, 17);
			this.lblIntro.TabIndex = 0;
			this.lblIntro.Text = "Please select how you would prefer your Categories to be presented.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 17);
			this.label1.TabIndex = 12;
			// 
			// CategoryListContentBlockEditorPage
			// 
			this.Name = "CategoryListContentBlockEditorPage";
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbViewChoice)).EndInit();
			this.gbViewChoice.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion
		
		protected override void BindControls()
		{	
			base.BindControls();
			
			BindMember( this, "CategoriesViewType");			
		}
		
		private void rbLink_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only rbLink is wired to this handler, so any state where rbLink is unchecked maps to
			// Thumbnail.
			viewType = rbLink.Checked ? CategoryListView.Link : CategoryListView.Thumbnail;
			NotifyViewTypeChanged();
		}
	

		public CategoryListView CategoriesViewType
		{
			get
			{
				return viewType;
			}
			set
			{
				viewType = value;
				// Values other than Link and Thumbnail are stored but leave the buttons unchanged.
				// Changing rbLink.Checked here can run rbLink_CheckedChanged, which recomputes
				// viewType and raises ViewTypeChanged.
				if (value == CategoryListView.Link)
				{
					rbLink.Checked = true;
					rbThumbnail.Checked = false;
				}
				else if (value == CategoryListView.Thumbnail)
				{
					rbLink.Checked = false;
					rbThumbnail.Checked = true;
				}
			}
		}

	}

}
