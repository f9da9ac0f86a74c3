/*
 * Builds the editor page for a product details content block. The designer code lays out three
 * group boxes of Janus controls, and BindControls ties each control to a named member of the bound
 * data. Two RadioButtonGroup components map radio buttons to enum values. Some enabled states
 * follow data members: unchecking Price disables the price display group, and the out-of-stock
 * group tracks QuantityDisplay.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms ;
using Janus.Windows.UI.Tab;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Components;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace  ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductDetailsSection  
{
	/// <summary>
	/// Summary description for ProductDetailsEditorPage.
	/// </summary>
	public class ProductDetailsEditorPage : ContentBlockEditorPage
	{
        private Janus.Windows.EditControls.UICheckBox cbxBrand;
        private Janus.Windows.EditControls.UIRadioButton rbPriceIncTaxes;
        private Janus.Windows.EditControls.UICheckBox cbxQuantity;
        private Janus.Windows.EditControls.UICheckBox cbxWeight;
        protected System.Windows.Forms.Label lblIntro;
        private Janus.Windows.EditControls.UIRadioButton rbPriceExTaxes;
        private Janus.Windows.EditControls.UIRadioButton rbPriceBoth;
        /// <summary>
        /// Maps each price radio button to a PriceDisplayType value in BindControls. It is created
        /// on the components container, so Dispose releases it.
        /// </summary>
        private RadioButtonGroup rbgPrice;
        private RadioButtonGroup rbgOutOfStockMessage;
        private Janus.Windows.EditControls.UICheckBox cbxPrice;
        private Janus.Windows.EditControls.UIGroupBox gbFieldsToDisplay;
        private Janus.Windows.EditControls.UIGroupBox gbPriceDisplay;
        protected Janus.Windows.GridEX.EditControls.EditBox txtPriceSuffix;
        protected System.Windows.Forms.Label lblPriceSuffix;
        private Janus.Windows.EditControls.UIGroupBox gbOutOfStockMessage;
        protected Janus.Windows.GridEX.EditControls.EditBox txtOutOfStockMessage;
        private Janus.Windows.EditControls.UIRadioButton rbTextMessage;
        private Janus.Windows.EditControls.UIRadioButton rbZeroMessage;
		private System.ComponentModel.IContainer components;
        

		public ProductDetailsEditorPage()
		{
			// InitializeComponent sets properties on tcMain and tpCommon without creating them, so
			// they must already exist when the base constructor finishes.
			InitializeComponent();
			InitMainTab();
		}
 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The container holds the two RadioButtonGroup components, so they are released
				// here along with the page.
				if( components != null )
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductDetailsEditorPage));
			this.lblIntro = new System.Windows.Forms.Label();
			this.rbPriceExTaxes = new Janus.Windows.EditControls.UIRadioButton();
			this.rbPriceBoth = new Janus.Windows.EditControls.UIRadioButton();
			this.rbPriceIncTaxes = new Janus.Windows.EditControls.UIRadioButton();
			this.cbxWeight = new Janus.Windows.EditControls.UICheckBox();
			this.cbxQuantity = new Janus.Windows.EditControls.UICheckBox();
			this.cbxBrand = new Janus.Windows.EditControls.UICheckBox();
			this.rbgPrice = new ZalmeLin.Framework.Components.RadioButtonGroup(this.components);
			this.cbxPrice = new Janus.Windows.EditControls.UICheckBox();
			this.gbFieldsToDisplay = new Janus.Windows.EditControls.UIGroupBox();
			this.gbPriceDisplay = new Janus.Windows.EditControls.UIGroupBox();
			this.txtPriceSuffix = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblPriceSuffix = new System.Windows.Forms.Label();
			this.gbOutOfStockMessage = new Janus.Windows.EditControls.UIGroupBox();
			this.txtOutOfStockMessage = new Janus.Windows.GridEX.EditControls.EditBox();
			this.rbTextMessage = new Janus.Windows.EditControls.UIRadioButton();
			this.rbZeroMessage = new Janus.Windows.EditControls.UIRadioButton();
			this.rbgOutOfStockMessage = new ZalmeLin.Framework.Components.RadioButtonGroup(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.tpCommon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbFieldsToDisplay)).BeginInit();
			this.gbFieldsToDisplay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbPriceDisplay)).BeginInit();
			this.gbPriceDisplay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbOutOfStockMessage)).BeginInit();
			this.gbOutOfStockMessage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcMain
			// 
			this.tcMain.Name = "tcMain";
			this.tcMain.Size = new System.Drawing.Size(512, 480);
			this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Center;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.gbOutOfStockMessage);
			this.tpCommon.Controls.Add(this.gbPriceDisplay);
			this.tpCommon.Controls.Add(this.lblIntro);
			this.tpCommon.Controls.Add(this.gbFieldsToDisplay);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(508, 455);
			this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			// 
			// lblIntro
			// 
			this.lblIntro.AutoSize = true;
			this.lblIntro.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIntro.Location = new System.Drawing.Point(8, 16);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(371, 17);
			this.lblIntro.TabIndex = 0;
			this.lblIntro.Text = "Please select how you would prefer your Product Details to be presented.";
			
			// 
			// rbPriceExTaxes
			// 
			this.rbPriceExTaxes.BackColor = System.Drawing.Color.Transparent;
			this.rbPriceExTaxes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.rbPriceExTaxes.ForeColor = System.Drawing.Color.Black;
			this.rbPriceExTaxes.Location = new System.Drawing.Point(16, 48);
			this.rbPriceExTaxes.Name = "rbPriceExTaxes";
			this.rbPriceExTaxes.Size = new System.Drawing.Size(152, 24);
			this.rbPriceExTaxes.TabIndex = 1;
			this.rbPriceExTaxes.Text = "Exclusive of taxes";
			this.rbPriceExTaxes.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// rbPriceBoth
			// 
			this.rbPriceBoth.BackColor = System.Drawing.Color.Transparent;
			this.rbPriceBoth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.rbPriceBoth.ForeColor = System.Drawing.Color.Black;
			this.rbPriceBoth.Location = new System.Drawing.Point(16, 80);
			this.rbPriceBoth.Name = "rbPriceBoth";
			this.rbPriceBoth.Size = new System.Drawing.Size(312, 24);
			this.rbPriceBoth.TabIndex = 2;
			this.rbPriceBoth.Text = "Both (exclusive of taxes and inclusive of taxes)";
			this.rbPriceBoth.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// rbPriceIncTaxes
			// 
			this.rbPriceIncTaxes.BackColor = System.Drawing.Color.Transparent;
			this.rbPriceIncTaxes.Checked = true;
			this.rbPriceIncTaxes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.rbPriceIncTaxes.ForeColor = System.Drawing.Color.Black;
			this.rbPriceIncTaxes.Location = new System.Drawing.Point(16, 16);
			this.rbPriceIncTaxes.Name = "rbPriceIncTaxes";
			this.rbPriceIncTaxes.Size = new System.Drawing.Size(152, 24);
			this.rbPriceIncTaxes.TabIndex = 0;
			this.rbPriceIncTaxes.TabStop = true;
			this.rbPriceIncTaxes.Text = "Inclusive of taxes";
			this.rbPriceIncTaxes.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// cbxWeight
			// 
			this.cbxWeight.BackColor = System.Drawing.Color.Transparent;
			this.cbxWeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cbxWeight.Location = new System.Drawing.Point(16, 80);
			this.cbxWeight.Name = "cbxWeight";
			this.cbxWeight.Size = new System.Drawing.Size(168, 23);
			this.cbxWeight.TabIndex = 2;
			this.cbxWeight.Text = "Weight";
			this.cbxWeight.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// cbxQuantity
			// 
			this.cbxQuantity.BackColor = System.Drawing.Color.Transparent;
			this.cbxQuantity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cbxQuantity.Location = new System.Drawing.Point(16, 48);
			this.cbxQuantity.Name = "cbxQuantity";
			this.cbxQuantity.Size = new System.Drawing.Size(168, 23);
			this.cbxQuantity.TabIndex = 1;
			this.cbxQuantity.Text = "Quantity";
			this.cbxQuantity.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// cbxBrand
			// 
			this.cbxBrand.BackColor = System.Drawing.Color.Transparent;
			this.cbxBrand.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cbxBrand.Location = new System.Drawing.Point(16, 16);
			this.cbxBrand.Name = "cbxBrand";
			this.cbxBrand.Size = new System.Drawing.Size(168, 23);
			this.cbxBrand.TabIndex = 0;
			this.cbxBrand.Text = "Brand";
			this.cbxBrand.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// cbxPrice
			// 
			this.cbxPrice.BackColor = System.Drawing.Color.Transparent;
			this.cbxPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cbxPrice.Location = new System.Drawing.Point(16, 112);
			this.cbxPrice.Name = "cbxPrice";
			this.cbxPrice.Size = new System.Drawing.Size(168, 23);
			this.cbxPrice.TabIndex = 3;
			this.cbxPrice.Text = "Price";
			this.cbxPrice.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// gbFieldsToDisplay
			// 
			this.gbFieldsToDisplay.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.gbFieldsToDisplay.BackColor = System.Drawing.Color.Transparent;
			this.gbFieldsToDisplay.Controls.Add(this.cbxPrice);
			this.gbFieldsToDisplay.Controls.Add(this.cbxBrand);
			this.gbFieldsToDisplay.Controls.Add(this.cbxQuantity);
			this.gbFieldsToDisplay.Controls.Add(this.cbxWeight);
			this.gbFieldsToDisplay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.gbFieldsToDisplay.Location = new System.Drawing.Point(8, 40);
			this.gbFieldsToDisplay.Name = "gbFieldsToDisplay";
			this.gbFieldsToDisplay.Size = new System.Drawing.Size(488, 144);
			this.gbFieldsToDisplay.TabIndex = 1;
			this.gbFieldsToDisplay.Text = "Fields To Display";
			this.gbFieldsToDisplay.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// gbPriceDisplay
			// 
			this.gbPriceDisplay.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.gbPriceDisplay.BackColor = System.Drawing.Color.Transparent;
			this.gbPriceDisplay.Controls.Add(this.lblPriceSuffix);
			this.gbPriceDisplay.Controls.Add(this.txtPriceSuffix);
			this.gbPriceDisplay.Controls.Add(this.rbPriceIncTaxes);
			this.gbPriceDisplay.Controls.Add(this.rbPriceExTaxes);
			this.gbPriceDisplay.Controls.Add(this.rbPriceBoth);
			this.gbPriceDisplay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.gbPriceDisplay.Location = new System.Drawing.Point(8, 192);
			this.gbPriceDisplay.Name = "gbPriceDisplay";
			this.gbPriceDisplay.Size = new System.Drawing.Size(488, 112);
			this.gbPriceDisplay.TabIndex = 2;
			this.gbPriceDisplay.Text = "Price Display";
			this.gbPriceDisplay.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// txtPriceSuffix
			// 
			this.txtPriceSuffix.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.txtPriceSuffix.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtPriceSuffix.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtPriceSuffix.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtPriceSuffix.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.UseStyles;
			this.txtPriceSuffix.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtPriceSuffix.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtPriceSuffix.Location = new System.Drawing.Point(320, 49);
			this.txtPriceSuffix.MaxLength = 128;
			this.txtPriceSuffix.Name = "txtPriceSuffix";
			this.txtPriceSuffix.Size = new System.Drawing.Size(152, 21);
			this.txtPriceSuffix.TabIndex = 6;
			this.txtPriceSuffix.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblPriceSuffix
			// 
			this.lblPriceSuffix.AutoSize = true;
			this.lblPriceSuffix.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPriceSuffix.Location = new System.Drawing.Point(251, 51);
			this.lblPriceSuffix.Name = "lblPriceSuffix";
			this.lblPriceSuffix.Size = new System.Drawing.Size(60, 17);
			this.lblPriceSuffix.TabIndex = 7;
			this.lblPriceSuffix.Text = "Price Suffix";

			// 
			// gbOutOfStockMessage
			// 
			this.gbOutOfStockMessage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.gbOutOfStockMessage.BackColor = System.Drawing.Color.Transparent;
			this.gbOutOfStockMessage.Controls.Add(this.txtOutOfStockMessage);
			this.gbOutOfStockMessage.Controls.Add(this.rbTextMessage);
			this.gbOutOfStockMessage.Controls.Add(this.rbZeroMessage);
			this.gbOutOfStockMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.gbOutOfStockMessage.Location = new System.Drawing.Point(8, 312);
			this.gbOutOfStockMessage.Name = "gbOutOfStockMessage";
			this.gbOutOfStockMessage.Size = new System.Drawing.Size(488, 72);
			this.gbOutOfStockMessage.TabIndex = 12;
			this.gbOutOfStockMessage.Text = "If product is out of stock display";
			this.gbOutOfStockMessage.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// txtOutOfStockMessage
			// 
			this.txtOutOfStockMessage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.txtOutOfStockMessage.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtOutOfStockMessage.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtOutOfStockMessage.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtOutOfStockMessage.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.UseStyles;
			this.txtOutOfStockMessage.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtOutOfStockMessage.Location = new System.Drawing.Point(80, 42);
			this.txtOutOfStockMessage.MaxLength = 255;
			this.txtOutOfStockMessage.Name = "txtOutOfStockMessage";
			this.txtOutOfStockMessage.Size = new System.Drawing.Size(400, 21);
			this.txtOutOfStockMessage.TabIndex = 2;
			this.txtOutOfStockMessage.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// rbTextMessage
			// 
			this.rbTextMessage.BackColor = System.Drawing.Color.Transparent;
			this.rbTextMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.rbTextMessage.ForeColor = System.Drawing.Color.Black;
			this.rbTextMessage.Location = new System.Drawing.Point(8, 40);
			this.rbTextMessage.Name = "rbTextMessage";
			this.rbTextMessage.Size = new System.Drawing.Size(72, 24);
			this.rbTextMessage.TabIndex = 1;
			this.rbTextMessage.Text = "Message";
			this.rbTextMessage.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.rbTextMessage.CheckedChanged += new System.EventHandler(this.rbTextMessage_CheckedChanged);
			// 
			// rbZeroMessage
			// 
			this.rbZeroMessage.BackColor = System.Drawing.Color.Transparent;
			this.rbZeroMessage.Checked = true;
			this.rbZeroMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.rbZeroMessage.ForeColor = System.Drawing.Color.Black;
			this.rbZeroMessage.Location = new System.Drawing.Point(8, 14);
			this.rbZeroMessage.Name = "rbZeroMessage";
			this.rbZeroMessage.Size = new System.Drawing.Size(72, 24);
			this.rbZeroMessage.TabIndex = 0;
			this.rbZeroMessage.TabStop = true;
			this.rbZeroMessage.Text = "0";
			this.rbZeroMessage.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// ProductDetailsEditorPage
			// 
			this.Name = "ProductDetailsEditorPage";
			this.Size = new System.Drawing.Size(512, 480);
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbFieldsToDisplay)).EndInit();
			this.gbFieldsToDisplay.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbPriceDisplay)).EndInit();
			this.gbPriceDisplay.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbOutOfStockMessage)).EndInit();
			this.gbOutOfStockMessage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	    #region Binding

        /// <summary>
        /// Runs the base bindings first, then attaches this page's controls. The out-of-stock
        /// group's Enabled is pushed from QuantityDisplay with PropertyBindingFlags.PushBinding, so
        /// turning quantity off greys out that group.
        /// </summary>
        protected override void BindControls()
        {
            base.BindControls();
            //
            // rbgPrice
            //
            rbgPrice.Clear();
            // Clear removes buttons from any earlier BindControls call before they are added
            // again. The designer default, Inclusive of taxes, only shows until the ChosenTag
            // binding applies the bound value.
            rbgPrice.Add(this.rbPriceExTaxes, PriceDisplayType.Price);
            rbgPrice.Add(this.rbPriceIncTaxes, PriceDisplayType.PriceWithTax);
            rbgPrice.Add(this.rbPriceBoth, PriceDisplayType.PriceBoth);
            BindMember(this.rbgPrice, "ChosenTag", "PriceDisplayType");
            //
            // rbgOutOfStockMessage
            //
            rbgOutOfStockMessage.Clear();
            // Same pattern as the price group. Zero and Text are the only two choices, and the
            // designer checks the zero button by default.
            rbgOutOfStockMessage.Add(this.rbZeroMessage, OutOfStockMessageType.Zero);
            rbgOutOfStockMessage.Add(this.rbTextMessage, OutOfStockMessageType.Text);
            BindMember(this.rbgOutOfStockMessage, "ChosenTag", "OutOfStockMessageType");
            //
            BindMember(this.txtOutOfStockMessage, "Text", "OutOfStockMessage");
            // Enabled is set from two places: this binding to IsOutOfStockTextMessage, and
            // rbTextMessage_CheckedChanged directly.
            BindMember(this.txtOutOfStockMessage, "Enabled", "IsOutOfStockTextMessage");
            //
            BindMember(this.cbxBrand, "Checked", "BrandDisplay");
            BindMember(this.cbxQuantity, "Checked", "QuantityDisplay");
            // The quantity box can show as checked yet stay locked when AllowChangeQuantity is
            // false.
            BindMember(this.cbxQuantity, "Enabled", "AllowChangeQuantity");
            BindMember(this.cbxWeight, "Checked", "WeightDisplay");
            //
            BindMember(this.cbxPrice, "Checked", "PriceDisplay");
            // cbxPrice.Checked and gbPriceDisplay.Enabled share PriceDisplay, so unchecking Price
            // greys out the tax options and the suffix box.
            BindMember(this.gbPriceDisplay, "Enabled", "PriceDisplay");
            
            //
            BindMember(this.txtPriceSuffix, "Text", "PriceSuffix");
            //
            BindProperty(this.gbOutOfStockMessage, "Enabled", "QuantityDisplay", PropertyBindingFlags.PushBinding);
        }

	    #endregion

        private void rbTextMessage_CheckedChanged(object sender, System.EventArgs e)
        {
            // Makes the message box editable only while Message is chosen, and updates it at once
            // on the click.
            this.txtOutOfStockMessage.Enabled = rbTextMessage.Checked;
        }
	}
}
