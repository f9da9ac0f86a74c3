/*
 * A WinForms editor page for a product-list content block, where the user picks table or thumbnail
 * view, products per page, an empty-list message and whether short descriptions and prices are
 * shown. BindControls ties each control to a named member through the base page's BindMember; the
 * view choice is bound through the page's own ViewType property rather than through the radio
 * buttons. Picking a radio button stores the new view type, switches the short-description
 * checkbox on or off and raises ViewTypeChanged. Setting ViewType from code sets the radio
 * buttons, which in turn run the same handler.
 */
using System;
using System.Windows.Forms;

using Janus.Windows.EditControls;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection
{
	/// <summary>
	/// Summary description for ProductListContentBlockEditorPage.
	/// </summary>
	public class ProductListContentBlockEditorPage : ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow.ContentBlockEditorPage
	{
		private UIGroupBox gbViewChoice;
		private UIRadioButton rbThumbnail;
		private UIRadioButton rbTable;
		protected System.Windows.Forms.Label lblIntro;
		protected System.Windows.Forms.Label label1;
		private UIGroupBox gbxRowsPerPage;
		protected System.Windows.Forms.Label lblProductsPerPage;
		protected Janus.Windows.GridEX.EditControls.IntegerUpDown numProductsPerPage;
		protected Janus.Windows.EditControls.UICheckBox cbxDisplayEmptyMessage;
		protected Janus.Windows.GridEX.EditControls.EditBox txtEmptyMessage;
		protected Janus.Windows.EditControls.UICheckBox cbxShowShortDescription;
		protected Janus.Windows.EditControls.UICheckBox cbxShowPrice;
		public event System.EventHandler ViewTypeChanged;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Backing field for ViewType, written both by the property setter and by the radio-button
		/// handler.
		/// </summary>
		private ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection.ProductListViewType viewType;

		public ProductListContentBlockEditorPage()
		{
			InitializeComponent();
			InitMainTab();
		}
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductListContentBlockEditorPage));
			this.gbViewChoice = new Janus.Windows.EditControls.UIGroupBox();
			this.rbThumbnail = new Janus.Windows.EditControls.UIRadioButton();
			this.rbTable = new Janus.Windows.EditControls.UIRadioButton();
			this.lblIntro = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.gbxRowsPerPage = new Janus.Windows.EditControls.UIGroupBox();
			this.lblProductsPerPage = new System.Windows.Forms.Label();
			this.numProductsPerPage = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			this.cbxDisplayEmptyMessage = new Janus.Windows.EditControls.UICheckBox();
			this.txtEmptyMessage = new Janus.Windows.GridEX.EditControls.EditBox();
			this.cbxShowShortDescription = new Janus.Windows.EditControls.UICheckBox();
			this.cbxShowPrice = new Janus.Windows.EditControls.UICheckBox();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.tpCommon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbViewChoice)).BeginInit();
			this.gbViewChoice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbxRowsPerPage)).BeginInit();
			this.gbxRowsPerPage.SuspendLayout();
			this.SuspendLayout();
			this.tcMain.Name = "tcMain";
			this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.cbxShowPrice,
																				   this.cbxShowShortDescription,
																				   this.cbxDisplayEmptyMessage,
																				   this.txtEmptyMessage,
																				   this.gbxRowsPerPage,
																				   this.lblIntro,
																				   this.label1,
																				   this.gbViewChoice});
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			// 
			// gbViewChoice
			// 
			this.gbViewChoice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbViewChoice.BackColor = System.Drawing.Color.Transparent;
			this.gbViewChoice.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.rbThumbnail,
																					   this.rbTable});
			this.gbViewChoice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.gbViewChoice.Location = new System.Drawing.Point(16, 32);
			this.gbViewChoice.Name = "gbViewChoice";
			this.gbViewChoice.Size = new System.Drawing.Size(480, 88);
			this.gbViewChoice.TabIndex = 10;
			this.gbViewChoice.Text = "Product List View";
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
			// rbTable
			// 
			this.rbTable.BackColor = System.Drawing.Color.Transparent;
			this.rbTable.Checked = true;
			this.rbTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.rbTable.ForeColor = System.Drawing.Color.Black;
			this.rbTable.Location = new System.Drawing.Point(16, 24);
			this.rbTable.Name = "rbTable";
			this.rbTable.Size = new System.Drawing.Size(112, 24);
			this.rbTable.TabIndex = 0;
			this.rbTable.TabStop = true;
			this.rbTable.Text = "Table View";
			this.rbTable.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.rbTable.CheckedChanged += new System.EventHandler(this.rbTable_CheckedChanged);
			// 
			// lblIntro
			// 
			this.lblIntro.AutoSize = true;
			this.lblIntro.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIntro.Location = new System.Drawing.Point(16, 16);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(355, 17);
			this.lblIntro.TabIndex = 1;
			this.lblIntro.Text = "Please select how you would prefer your Product List to be presented.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.Location = new System.Drawing.Point(16, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 17);
			this.label1.TabIndex = 2;
			// 
			// gbxRowsPerPage
			// 
			this.gbxRowsPerPage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbxRowsPerPage.BackColor = System.Drawing.Color.Transparent;
			this.gbxRowsPerPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.lblProductsPerPage,
																						 this.numProductsPerPage});
			this.gbxRowsPerPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.gbxRowsPerPage.Location = new System.Drawing.Point(16, 128);
			this.gbxRowsPerPage.Name = "gbxRowsPerPage";
			this.gbxRowsPerPage.Size = new System.Drawing.Size(480, 56);
			this.gbxRowsPerPage.TabIndex = 13;
			this.gbxRowsPerPage.Text = "Products Per Page";
			this.gbxRowsPerPage.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// lblProductsPerPage
			// 
			this.lblProductsPerPage.AutoSize = true;
			this.lblProductsPerPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblProductsPerPage.Location = new System.Drawing.Point(11, 24);
			this.lblProductsPerPage.Name = "lblProductsPerPage";
			this.lblProductsPerPage.Size = new System.Drawing.Size(152, 17);
			this.lblProductsPerPage.TabIndex = 4;
			this.lblProductsPerPage.Text = "Number of products per page";
			// 
			// numProductsPerPage
			// 
			this.numProductsPerPage.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numProductsPerPage.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numProductsPerPage.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numProductsPerPage.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numProductsPerPage.Location = new System.Drawing.Point(168, 22);
			this.numProductsPerPage.Maximum = 999999999;
			this.numProductsPerPage.Minimum = 1;
			this.numProductsPerPage.Name = "numProductsPerPage";
			this.numProductsPerPage.Size = new System.Drawing.Size(64, 21);
			this.numProductsPerPage.TabIndex = 5;
			this.numProductsPerPage.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.numProductsPerPage.Value = 1;
			// 
			// cbxDisplayEmptyMessage
			// 
			this.cbxDisplayEmptyMessage.BackColor = System.Drawing.Color.Transparent;
			this.cbxDisplayEmptyMessage.Location = new System.Drawing.Point(16, 200);
			this.cbxDisplayEmptyMessage.Name = "cbxDisplayEmptyMessage";
			this.cbxDisplayEmptyMessage.Size = new System.Drawing.Size(232, 23);
			this.cbxDisplayEmptyMessage.TabIndex = 20;
			this.cbxDisplayEmptyMessage.Text = "If there are no products in the list display";
			// 
			// txtEmptyMessage
			// 
			this.txtEmptyMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtEmptyMessage.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtEmptyMessage.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtEmptyMessage.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtEmptyMessage.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.FormattedCellControl;
			this.txtEmptyMessage.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtEmptyMessage.Location = new System.Drawing.Point(248, 200);
			this.txtEmptyMessage.MaxLength = 128;
			this.txtEmptyMessage.Name = "txtEmptyMessage";
			this.txtEmptyMessage.Size = new System.Drawing.Size(248, 21);
			this.txtEmptyMessage.TabIndex = 19;
			this.txtEmptyMessage.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			// 
			// cbxShowShortDescription
			// 
			this.cbxShowShortDescription.BackColor = System.Drawing.Color.Transparent;
			this.cbxShowShortDescription.Location = new System.Drawing.Point(16, 228);
			this.cbxShowShortDescription.Name = "cbxShowShortDescription";
			this.cbxShowShortDescription.Size = new System.Drawing.Size(153, 23);
			this.cbxShowShortDescription.TabIndex = 29;
			this.cbxShowShortDescription.Text = "Show short description";
			// 
			// cbxShowPrice
			// 
			this.cbxShowPrice.BackColor = System.Drawing.Color.Transparent;
			this.cbxShowPrice.Location = new System.Drawing.Point(16, 256);
			this.cbxShowPrice.Name = "cbxShowPrice";
			this.cbxShowPrice.Size = new System.Drawing.Size(82, 23);
			this.cbxShowPrice.TabIndex = 30;
			this.cbxShowPrice.Text = "Show Price";
			// 
			// ProductListContentBlockEditorPage
			// 
			this.Name = "ProductListContentBlockEditorPage";
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbViewChoice)).EndInit();
			this.gbViewChoice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbxRowsPerPage)).EndInit();
			this.gbxRowsPerPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls()
		{
			// Base bindings are set up first, then this page's own members are added.
			base.BindControls ();

			// Binding the page itself makes model values reach the radio buttons through the
			// ViewType setter below.
			BindMember ( this, "ViewType" );
			BindMember ( this.numProductsPerPage, "Value", "ProductsPerPage" );
			// The paging group box is shown only while the bound model reports a list with paging.
			BindMember ( this.gbxRowsPerPage, "Visible", "IsListWithPaging" );

			BindMember ( this.txtEmptyMessage, "Text", "EmptyListMessage" );
			
			// The message box's Enabled state and the checkbox share DisplayEmptyMessage, so the
			// text can be edited only while the box is ticked.
			BindMember ( this.txtEmptyMessage, "Enabled", "DisplayEmptyMessage" );
			BindMember ( this.cbxDisplayEmptyMessage, "Checked", "DisplayEmptyMessage" );

			BindMember ( this.cbxShowShortDescription, "Checked", "ShowShortDescription" );
			BindMember ( this.cbxShowPrice, "Checked", "ShowPrice" );
		}

		/// <summary>
		/// Only rbTable has this handler; because both buttons sit in one group box, choosing
		/// Thumbnail unchecks rbTable and lands here too.
		/// </summary>
		private void rbTable_CheckedChanged(object sender, System.EventArgs e)
		{
			// Short descriptions are offered only in thumbnail view, so table view greys out that
			// checkbox.
			viewType = rbTable.Checked ? ProductListViewType.Table : ProductListViewType.Thumbnail;
			if (rbTable.Checked)
			{
				MakeAdditionalFeaturesDisabled();
			}
			else
				MakeAdditionalFeaturedEnabled();

			NotifyViewTypeChanged();
		}

		private void MakeAdditionalFeaturedEnabled()
		{
			cbxShowShortDescription.Enabled = true;
		}

		private void MakeAdditionalFeaturesDisabled()
		{
			cbxShowShortDescription.Enabled = false;
		}

		/// <summary>
		/// Public so that code outside the page can also raise the event; nothing is raised when
		/// there are no subscribers.
		/// </summary>
		public void NotifyViewTypeChanged()
		{
			if (ViewTypeChanged != null)
				ViewTypeChanged(this, EventArgs.Empty);
		}

		public ProductListViewType ViewType
		{
			get { return viewType; }
			set
			{
				viewType = value;
				if (value == ProductListViewType.Table)
				{
					rbTable.Checked = true;
					rbThumbnail.Checked = false;
					// The Thumbnail branch has no matching enable call; enabling happens in
					// rbTable_CheckedChanged when unchecking rbTable fires it.
					MakeAdditionalFeaturesDisabled();
				}
				if (value == ProductListViewType.Thumbnail)
				{
					rbTable.Checked = false;
					rbThumbnail.Checked = true;
				}
			}
		}
	}
}
