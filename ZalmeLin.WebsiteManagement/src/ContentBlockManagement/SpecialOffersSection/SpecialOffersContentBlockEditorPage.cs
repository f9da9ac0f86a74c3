/*
 * Editor page for setting how a special-offers product list is shown: table or thumbnail view, the
 * list title, whether and how prices are shown, a message for an empty list, and whether short
 * descriptions appear. The designer code places the controls on the common tab. BindControls then
 * ties each control property to a named member through BindMember, so the controls and the bound
 * members stay in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Components;

using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.SpecialOffersSection
{
	/// <summary>
	/// Summary description for SpecialOffersContentBlockEditorPage.
	/// </summary>
	public class SpecialOffersContentBlockEditorPage : ContentBlockEditorPage
	{
		private Janus.Windows.EditControls.UIGroupBox gbViewChoice;
		private Janus.Windows.EditControls.UIRadioButton rbThumbnail;
		private Janus.Windows.EditControls.UIRadioButton rbTable;
		protected System.Windows.Forms.Label lblIntro;
		protected System.Windows.Forms.Label label1;
		protected Janus.Windows.GridEX.EditControls.EditBox txtNormalPriceText;
		protected Janus.Windows.GridEX.EditControls.EditBox txtDiscountedPriceText;
		private Janus.Windows.EditControls.UICheckBox cbxShowNormalPrice;
		protected System.Windows.Forms.Label lblTextBeforeDiscountedPrice;
		protected System.Windows.Forms.Label lblTextBeforeNormalPrice;
		protected System.Windows.Forms.Label lblTitle;
		protected Janus.Windows.GridEX.EditControls.EditBox txtSpecialOfferTitle;
		protected Janus.Windows.EditControls.UICheckBox cbxDisplayEmptyMessage;
		protected Janus.Windows.GridEX.EditControls.EditBox txtEmptyMessage;
		protected Janus.Windows.EditControls.UICheckBox cbxShowShortDescription;
		protected Janus.Windows.EditControls.UICheckBox cbxShowPrice;
		/// <summary>
		/// Maps each view-type radio button to a ProductListViewType value. It is built with the
		/// components container, so Dispose releases it.
		/// </summary>
		private ZalmeLin.Framework.Components.RadioButtonGroup rbgViewType;
	
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		public SpecialOffersContentBlockEditorPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent, when every control of the page already exists.
			this.InitMainTab();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not from a finalizer; the
			// base class is disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpecialOffersContentBlockEditorPage));
			this.gbViewChoice = new Janus.Windows.EditControls.UIGroupBox();
			this.rbThumbnail = new Janus.Windows.EditControls.UIRadioButton();
			this.rbTable = new Janus.Windows.EditControls.UIRadioButton();
			this.lblIntro = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtNormalPriceText = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtDiscountedPriceText = new Janus.Windows.GridEX.EditControls.EditBox();
			this.cbxShowNormalPrice = new Janus.Windows.EditControls.UICheckBox();
			this.lblTextBeforeDiscountedPrice = new System.Windows.Forms.Label();
			this.lblTextBeforeNormalPrice = new System.Windows.Forms.Label();
			this.txtSpecialOfferTitle = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.cbxDisplayEmptyMessage = new Janus.Windows.EditControls.UICheckBox();
			this.txtEmptyMessage = new Janus.Windows.GridEX.EditControls.EditBox();
			this.cbxShowShortDescription = new Janus.Windows.EditControls.UICheckBox();
			this.cbxShowPrice = new Janus.Windows.EditControls.UICheckBox();
			this.rbgViewType = new ZalmeLin.Framework.Components.RadioButtonGroup(this.components);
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
			this.tcMain.Size = new System.Drawing.Size(512, 384);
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
			this.tpCommon.Controls.Add(this.lblTextBeforeDiscountedPrice);
			this.tpCommon.Controls.Add(this.lblIntro);
			this.tpCommon.Controls.Add(this.lblTextBeforeNormalPrice);
			this.tpCommon.Controls.Add(this.lblTitle);
			this.tpCommon.Controls.Add(this.cbxShowNormalPrice);
			this.tpCommon.Controls.Add(this.txtNormalPriceText);
			this.tpCommon.Controls.Add(this.label1);
			this.tpCommon.Controls.Add(this.gbViewChoice);
			this.tpCommon.Controls.Add(this.txtDiscountedPriceText);
			this.tpCommon.Controls.Add(this.txtSpecialOfferTitle);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(508, 359);
			this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			// 
			// gbViewChoice
			// 
			this.gbViewChoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.gbViewChoice.BackColor = System.Drawing.Color.Transparent;
			this.gbViewChoice.Controls.Add(this.rbThumbnail);
			this.gbViewChoice.Controls.Add(this.rbTable);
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
			// 
			// lblIntro
			// 
			this.lblIntro.AutoSize = true;
			this.lblIntro.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIntro.Location = new System.Drawing.Point(16, 16);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(385, 17);
			this.lblIntro.TabIndex = 1;
			this.lblIntro.Text = "Please select how you would prefer your Special Offers List to be presented.";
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
			// txtNormalPriceText
			// 
			this.txtNormalPriceText.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtNormalPriceText.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtNormalPriceText.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtNormalPriceText.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Office2003Empty;
			this.txtNormalPriceText.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtNormalPriceText.Location = new System.Drawing.Point(16, 192);
			this.txtNormalPriceText.MaxLength = 128;
			this.txtNormalPriceText.Name = "txtNormalPriceText";
			this.txtNormalPriceText.Size = new System.Drawing.Size(80, 21);
			this.txtNormalPriceText.TabIndex = 20;
			this.txtNormalPriceText.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			// 
			// txtDiscountedPriceText
			// 
			this.txtDiscountedPriceText.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtDiscountedPriceText.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtDiscountedPriceText.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtDiscountedPriceText.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Office2003Empty;
			this.txtDiscountedPriceText.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtDiscountedPriceText.Location = new System.Drawing.Point(16, 224);
			this.txtDiscountedPriceText.MaxLength = 128;
			this.txtDiscountedPriceText.Name = "txtDiscountedPriceText";
			this.txtDiscountedPriceText.Size = new System.Drawing.Size(80, 21);
			this.txtDiscountedPriceText.TabIndex = 20;
			this.txtDiscountedPriceText.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			// 
			// cbxShowNormalPrice
			// 
			this.cbxShowNormalPrice.BackColor = System.Drawing.Color.Transparent;
			this.cbxShowNormalPrice.Checked = true;
			this.cbxShowNormalPrice.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxShowNormalPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cbxShowNormalPrice.Location = new System.Drawing.Point(16, 160);
			this.cbxShowNormalPrice.Name = "cbxShowNormalPrice";
			this.cbxShowNormalPrice.Size = new System.Drawing.Size(136, 23);
			this.cbxShowNormalPrice.TabIndex = 21;
			this.cbxShowNormalPrice.Text = "Show Normal Price";
			this.cbxShowNormalPrice.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// lblTextBeforeDiscountedPrice
			// 
			this.lblTextBeforeDiscountedPrice.AutoSize = true;
			this.lblTextBeforeDiscountedPrice.BackColor = System.Drawing.Color.Transparent;
			this.lblTextBeforeDiscountedPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTextBeforeDiscountedPrice.Location = new System.Drawing.Point(104, 226);
			this.lblTextBeforeDiscountedPrice.Name = "lblTextBeforeDiscountedPrice";
			this.lblTextBeforeDiscountedPrice.Size = new System.Drawing.Size(149, 17);
			this.lblTextBeforeDiscountedPrice.TabIndex = 22;
			this.lblTextBeforeDiscountedPrice.Text = "Text Before Discounted Price";
			// 
			// lblTextBeforeNormalPrice
			// 
			this.lblTextBeforeNormalPrice.AutoSize = true;
			this.lblTextBeforeNormalPrice.BackColor = System.Drawing.Color.Transparent;
			this.lblTextBeforeNormalPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTextBeforeNormalPrice.Location = new System.Drawing.Point(104, 194);
			this.lblTextBeforeNormalPrice.Name = "lblTextBeforeNormalPrice";
			this.lblTextBeforeNormalPrice.Size = new System.Drawing.Size(129, 17);
			this.lblTextBeforeNormalPrice.TabIndex = 22;
			this.lblTextBeforeNormalPrice.Text = "Text Before Normal Price";
			// 
			// txtSpecialOfferTitle
			// 
			this.txtSpecialOfferTitle.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtSpecialOfferTitle.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtSpecialOfferTitle.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtSpecialOfferTitle.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Office2003Empty;
			this.txtSpecialOfferTitle.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtSpecialOfferTitle.Location = new System.Drawing.Point(120, 131);
			this.txtSpecialOfferTitle.MaxLength = 128;
			this.txtSpecialOfferTitle.Name = "txtSpecialOfferTitle";
			this.txtSpecialOfferTitle.Size = new System.Drawing.Size(168, 21);
			this.txtSpecialOfferTitle.TabIndex = 20;
			this.txtSpecialOfferTitle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.Location = new System.Drawing.Point(16, 133);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(93, 17);
			this.lblTitle.TabIndex = 22;
			this.lblTitle.Text = "Special Offer Title";
			// 
			// cbxDisplayEmptyMessage
			// 
			this.cbxDisplayEmptyMessage.BackColor = System.Drawing.Color.Transparent;
			this.cbxDisplayEmptyMessage.Location = new System.Drawing.Point(14, 256);
			this.cbxDisplayEmptyMessage.Name = "cbxDisplayEmptyMessage";
			this.cbxDisplayEmptyMessage.Size = new System.Drawing.Size(232, 23);
			this.cbxDisplayEmptyMessage.TabIndex = 24;
			this.cbxDisplayEmptyMessage.Text = "If there are no products in the list display";
			// 
			// txtEmptyMessage
			// 
			this.txtEmptyMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txtEmptyMessage.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtEmptyMessage.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtEmptyMessage.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtEmptyMessage.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Office2003Empty;
			this.txtEmptyMessage.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtEmptyMessage.Location = new System.Drawing.Point(246, 256);
			this.txtEmptyMessage.MaxLength = 128;
			this.txtEmptyMessage.Name = "txtEmptyMessage";
			this.txtEmptyMessage.Size = new System.Drawing.Size(248, 21);
			this.txtEmptyMessage.TabIndex = 23;
			this.txtEmptyMessage.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			// 
			// cbxShowShortDescription
			// 
			this.cbxShowShortDescription.BackColor = System.Drawing.Color.Transparent;
			this.cbxShowShortDescription.Location = new System.Drawing.Point(14, 288);
			this.cbxShowShortDescription.Name = "cbxShowShortDescription";
			this.cbxShowShortDescription.Size = new System.Drawing.Size(153, 23);
			this.cbxShowShortDescription.TabIndex = 28;
			this.cbxShowShortDescription.Text = "Show short description";
			// 
			// cbxShowPrice
			// 
			this.cbxShowPrice.BackColor = System.Drawing.Color.Transparent;
			this.cbxShowPrice.Location = new System.Drawing.Point(15, 320);
			this.cbxShowPrice.Name = "cbxShowPrice";
			this.cbxShowPrice.Size = new System.Drawing.Size(82, 23);
			this.cbxShowPrice.TabIndex = 29;
			this.cbxShowPrice.Text = "Show Price";
			// 
			// SpecialOffersContentBlockEditorPage
			// 
			this.Name = "SpecialOffersContentBlockEditorPage";
			this.Size = new System.Drawing.Size(512, 384);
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
			// The base bindings are set up first, then this page adds its own.
			base.BindControls ();

			if (this.rbgViewType != null)
			{
				// Emptying the group first keeps a repeated call from adding the two buttons a
				// second time.
				this.rbgViewType.Clear ();
			}

			// Table is registered first and is the button checked by default in the designer.
			this.rbgViewType.Add (rbTable, ProductListViewType.Table);
			this.rbgViewType.Add (rbThumbnail, ProductListViewType.Thumbnail);
			
			// ChosenTag carries the tag of the checked button, so choosing Thumbnail View feeds
			// ProductListViewType.Thumbnail into ViewType.
			this.BindMember (this.rbgViewType, "ChosenTag", "ViewType");

			this.BindMember (this.cbxShowNormalPrice, "Checked", "ShowNormalPriceForSpecialOffers");
			
			// Both price-text boxes are enabled only while the normal price is shown; their
			// Enabled property is bound again to EnableThumbnailSettings below.
			this.BindMember (this.txtNormalPriceText, "Enabled", "ShowNormalPriceForSpecialOffers");
			this.BindMember (this.txtDiscountedPriceText, "Enabled", "ShowNormalPriceForSpecialOffers");

			this.BindMember (this.txtNormalPriceText, "Text", "TextBeforeSpecialOfferNormalPrice");
			this.BindMember (this.txtDiscountedPriceText, "Text", "TextBeforeSpecialOfferDiscountedPrice");

			this.BindMember (this.txtSpecialOfferTitle, "Text", "SpecialOfferTitle");

			this.BindMember (this.txtEmptyMessage, "Text", "EmptyListMessage");
			// The message box and its checkbox share DisplayEmptyMessage, so ticking the checkbox
			// enables the text field.
			this.BindMember (this.txtEmptyMessage, "Enabled", "DisplayEmptyMessage");
			this.BindMember (this.cbxDisplayEmptyMessage, "Checked", "DisplayEmptyMessage");

			this.BindMember (this.cbxShowShortDescription, "Checked", "ShowShortDescription");
			this.BindMember (this.cbxShowPrice, "Checked", "ShowPrice");

			// These controls follow EnableThumbnailSettings; cbxShowPrice and the empty-message
			// controls are not in this group.
			this.BindMember (this.cbxShowNormalPrice, "Enabled", "EnableThumbnailSettings");
			this.BindMember (this.txtDiscountedPriceText, "Enabled", "EnableThumbnailSettings");
			this.BindMember (this.txtNormalPriceText, "Enabled", "EnableThumbnailSettings");
			this.BindMember (this.txtSpecialOfferTitle, "Enabled", "EnableThumbnailSettings");

			this.BindMember (this.cbxShowShortDescription, "Enabled", "EnableThumbnailSettings");
		}

	}
}
