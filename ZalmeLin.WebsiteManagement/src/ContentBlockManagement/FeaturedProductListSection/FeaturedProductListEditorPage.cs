/*
 * Windows Forms editor page for a featured product list. Radio buttons choose table or thumbnail
 * view, and text and check boxes hold the title, empty-list message and display options that
 * BindControls ties to members by name. The chosen view lives in the page's own viewType field.
 * The rbTable handler and the ViewType setter keep that field, the radio buttons and the enabled
 * state of the title box and short-description box in step. Changes are announced through
 * ViewTypeChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.FeaturedProductListSection
{
	public class FeaturedProductListEditorPage : ContentBlockEditorPage
	{
	    #region Constructors

		public FeaturedProductListEditorPage()
		{
			InitializeComponent();
			InitMainTab();
		}

	    #endregion
		protected override void BindControls()
		{
			base.BindControls();
			// The page itself is passed here, so its own ViewType property takes part in binding;
			// its setter is what moves the radio buttons.
			BindMember(this, "ViewType");
			BindMember(txtFeaturedProductTitle, "Text", "FeaturedProductTitle");
			BindMember(txtEmptyMessage, "Text", "EmptyListMessage");
			// Enabled and the check box's Checked follow the same member, so unticking the check
			// box disables the message box.
			BindMember(txtEmptyMessage, "Enabled", "DisplayEmptyMessage");
			BindMember(cbxDisplayEmptyMessage, "Checked", "DisplayEmptyMessage");
			BindMember(cbxShowShortDescription, "Checked", "ShowShortDescription");
			BindMember(cbxShowPrice, "Checked", "ShowPrice");
		}
		private void rbTable_CheckedChanged(object sender, EventArgs e)
		{
			// Fires both when rbTable becomes checked and when it becomes unchecked; with only two
			// buttons, unchecked means thumbnail. For example, clicking "Thumbnail View" unchecks
			// rbTable, giving Thumbnail, enabling the title and description controls, then
			// notifying. The field is written directly, so the ViewType setter does not run again.
			viewType = ((rbTable.Checked)
				? ProductListViewType.Table
				: ProductListViewType.Thumbnail);
			if (rbTable.Checked)
				MakeAdditionalFeaturesDisabled();
			else
				MakeAdditionalFeaturedEnabled();
			NotifyViewTypeChanged();
		}
	    #region Instance variables

		private System.ComponentModel.Container components = null;

		private EventHandler viewTypeChanged;

		private ProductListViewType viewType;

		#endregion

	    #region Event handler registration methods & events

		public event EventHandler ViewTypeChanged
		{
			add
			{
				viewTypeChanged = (EventHandler) Delegate.Combine(viewTypeChanged, value);
			}

			remove
			{
				viewTypeChanged = (EventHandler) Delegate.Remove(viewTypeChanged, value);
			}
		}

		public void NotifyViewTypeChanged()
		{
			// The delegate is null when nothing is subscribed or the last handler was removed.
			if (viewTypeChanged != null)
				viewTypeChanged(this, EventArgs.Empty);
		}

		#endregion
		#region Component Designer generated code

        private Janus.Windows.EditControls.UIGroupBox gbViewChoice;
        private Janus.Windows.EditControls.UIRadioButton rbThumbnail;
        private Janus.Windows.EditControls.UIRadioButton rbTable;
        protected System.Windows.Forms.Label lblIntro;
        protected System.Windows.Forms.Label label1;
        protected Janus.Windows.GridEX.EditControls.EditBox txtFeaturedProductTitle;
        protected System.Windows.Forms.Label lblTitle;
        protected Janus.Windows.EditControls.UICheckBox cbxDisplayEmptyMessage;
        protected Janus.Windows.GridEX.EditControls.EditBox txtEmptyMessage;
        protected Janus.Windows.EditControls.UICheckBox cbxShowShortDescription;
        protected Janus.Windows.EditControls.UICheckBox cbxShowPrice;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FeaturedProductListEditorPage));
            this.gbViewChoice = new Janus.Windows.EditControls.UIGroupBox();
            this.rbThumbnail = new Janus.Windows.EditControls.UIRadioButton();
            this.rbTable = new Janus.Windows.EditControls.UIRadioButton();
            this.lblIntro = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFeaturedProductTitle = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cbxDisplayEmptyMessage = new Janus.Windows.EditControls.UICheckBox();
            this.txtEmptyMessage = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cbxShowShortDescription = new Janus.Windows.EditControls.UICheckBox();
            this.cbxShowPrice = new Janus.Windows.EditControls.UICheckBox();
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
            this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Tile;
            this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
            // 
            // tpCommon
            // 
            this.tpCommon.Controls.Add(this.cbxShowPrice);
            this.tpCommon.Controls.Add(this.cbxShowShortDescription);
            this.tpCommon.Controls.Add(this.cbxDisplayEmptyMessage);
            this.tpCommon.Controls.Add(this.txtEmptyMessage);
            this.tpCommon.Controls.Add(this.txtFeaturedProductTitle);
            this.tpCommon.Controls.Add(this.lblTitle);
            this.tpCommon.Controls.Add(this.lblIntro);
            this.tpCommon.Controls.Add(this.label1);
            this.tpCommon.Controls.Add(this.gbViewChoice);
            this.tpCommon.Name = "tpCommon";
            this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
            // 
            // gbViewChoice
            // 
            this.gbViewChoice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbViewChoice.BackColor = System.Drawing.Color.Transparent;
            this.gbViewChoice.Controls.Add(this.rbThumbnail);
            this.gbViewChoice.Controls.Add(this.rbTable);
            this.gbViewChoice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gbViewChoice.Location = new System.Drawing.Point(16, 32);
            this.gbViewChoice.Name = "gbViewChoice";
            this.gbViewChoice.Size = new System.Drawing.Size(480, 88);
            this.gbViewChoice.TabIndex = 10;
            this.gbViewChoice.Text = "Product List View";
            this.gbViewChoice.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // rbThumbnail
            // 
            this.rbThumbnail.BackColor = System.Drawing.Color.Transparent;
            this.rbThumbnail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbThumbnail.ForeColor = System.Drawing.Color.Black;
            this.rbThumbnail.Location = new System.Drawing.Point(16, 56);
            this.rbThumbnail.Name = "rbThumbnail";
            this.rbThumbnail.Size = new System.Drawing.Size(104, 24);
            this.rbThumbnail.TabIndex = 1;
            this.rbThumbnail.Text = "Thumbnail View";
            this.rbThumbnail.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // rbTable
            // 
            this.rbTable.BackColor = System.Drawing.Color.Transparent;
            this.rbTable.Checked = true;
            this.rbTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbTable.ForeColor = System.Drawing.Color.Black;
            this.rbTable.Location = new System.Drawing.Point(16, 24);
            this.rbTable.Name = "rbTable";
            this.rbTable.Size = new System.Drawing.Size(112, 24);
            this.rbTable.TabIndex = 0;
            this.rbTable.TabStop = true;
            this.rbTable.Text = "Table View";
            this.rbTable.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.rbTable.CheckedChanged += new System.EventHandler(this.rbTable_CheckedChanged);
            // 
            // lblIntro
            // 
            this.lblIntro.AutoSize = true;
            this.lblIntro.BackColor = System.Drawing.Color.Transparent;
            this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblIntro.Location = new System.Drawing.Point(16, 16);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Size = new System.Drawing.Size(355, 17);
            this.lblIntro.TabIndex = 1;
            this.lblIntro.Text = "Please select how you would prefer your Product List to be presented.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(16, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 17);
            this.label1.TabIndex = 2;
            // 
            // txtFeaturedProductTitle
            // 
            this.txtFeaturedProductTitle.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtFeaturedProductTitle.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtFeaturedProductTitle.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.txtFeaturedProductTitle.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Button;
            this.txtFeaturedProductTitle.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.txtFeaturedProductTitle.Location = new System.Drawing.Point(136, 134);
            this.txtFeaturedProductTitle.MaxLength = 128;
            this.txtFeaturedProductTitle.Name = "txtFeaturedProductTitle";
            this.txtFeaturedProductTitle.Size = new System.Drawing.Size(168, 21);
            this.txtFeaturedProductTitle.TabIndex = 23;
            this.txtFeaturedProductTitle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.Location = new System.Drawing.Point(16, 136);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(115, 17);
            this.lblTitle.TabIndex = 24;
            this.lblTitle.Text = "Featured Product Title";
            // 
            // cbxDisplayEmptyMessage
            // 
            this.cbxDisplayEmptyMessage.BackColor = System.Drawing.Color.Transparent;
            this.cbxDisplayEmptyMessage.Location = new System.Drawing.Point(14, 168);
            this.cbxDisplayEmptyMessage.Name = "cbxDisplayEmptyMessage";
            this.cbxDisplayEmptyMessage.Size = new System.Drawing.Size(232, 23);
            this.cbxDisplayEmptyMessage.TabIndex = 26;
            this.cbxDisplayEmptyMessage.Text = "If there are no products in the list display";
            // 
            // txtEmptyMessage
            // 
            this.txtEmptyMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtEmptyMessage.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtEmptyMessage.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtEmptyMessage.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.txtEmptyMessage.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Button;
            this.txtEmptyMessage.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.txtEmptyMessage.Location = new System.Drawing.Point(246, 168);
            this.txtEmptyMessage.MaxLength = 128;
            this.txtEmptyMessage.Name = "txtEmptyMessage";
            this.txtEmptyMessage.Size = new System.Drawing.Size(248, 21);
            this.txtEmptyMessage.TabIndex = 25;
            this.txtEmptyMessage.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // cbxShowShortDescription
            // 
            this.cbxShowShortDescription.BackColor = System.Drawing.Color.Transparent;
            this.cbxShowShortDescription.Location = new System.Drawing.Point(14, 204);
            this.cbxShowShortDescription.Name = "cbxShowShortDescription";
            this.cbxShowShortDescription.Size = new System.Drawing.Size(153, 23);
            this.cbxShowShortDescription.TabIndex = 27;
            this.cbxShowShortDescription.Text = "Show short description";
            // 
            // cbxShowPrice
            // 
            this.cbxShowPrice.BackColor = System.Drawing.Color.Transparent;
            this.cbxShowPrice.Location = new System.Drawing.Point(14, 240);
            this.cbxShowPrice.Name = "cbxShowPrice";
            this.cbxShowPrice.Size = new System.Drawing.Size(82, 23);
            this.cbxShowPrice.TabIndex = 28;
            this.cbxShowPrice.Text = "Show Price";
            // 
            // FeaturedProductListEditorPage
            // 
            this.Name = "FeaturedProductListEditorPage";
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpCommon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbViewChoice)).EndInit();
            this.gbViewChoice.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#region Properties

		public ProductListViewType ViewType
		{
			get
			{
				return viewType;
			}

			set
			{
				// Changing rbTable.Checked here fires rbTable_CheckedChanged, which re-derives
				// viewType, toggles the feature controls and raises ViewTypeChanged. The explicit
				// disable covers the case where rbTable is already checked, as the designer starts
				// it, so no CheckedChanged fires. Any other enum value only updates the field.
				viewType = value;
				if (value == ProductListViewType.Table)
				{
					rbTable.Checked = true;
					rbThumbnail.Checked = false;
					MakeAdditionalFeaturesDisabled();
				}
				else if (value == ProductListViewType.Thumbnail)
				{
					rbTable.Checked = false;
					rbThumbnail.Checked = true;
				}
			}
		}

		#endregion
		#region Other methods & functions

		private void MakeAdditionalFeaturedEnabled()
		{
			txtFeaturedProductTitle.Enabled = true;
			cbxShowShortDescription.Enabled = true;
		}

		private void MakeAdditionalFeaturesDisabled()
		{
			txtFeaturedProductTitle.Enabled = false;
			cbxShowShortDescription.Enabled = false;
		}

		#endregion
	}
}
