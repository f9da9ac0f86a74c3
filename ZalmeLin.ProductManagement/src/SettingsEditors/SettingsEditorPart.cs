/*
 * A settings editor part that lays out labels and edit controls on pnlControls and binds them by
 * name to model properties. BindControls fills both combo lists one way from the model and binds
 * their selected items, the email texts, the checkboxes and the numeric values. It also ties the
 * Enabled state of the stock quantity and minimum order boxes to the same flags as their
 * checkboxes. The CheckedChanged handlers repeat that toggling directly on the controls. The
 * secure checkout checkbox and its label are created hidden and get no binding here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using mshtml;

using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

namespace ZalmeLin.ProductManagement.SettingsEditors
{
	/// <summary>
	/// 	Used to edit the setting Setting
	/// </summary>
	public class SettingsEditorPart : BaseRowEditor
	{
		#region Constructors and destructors

		/// <summary>
		/// 	Initializes a new instance of the <see cref="SettingsEditorPart" /> class.
		/// </summary>
		public SettingsEditorPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// 	Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, not on the finalizer
			// path.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SettingsEditorPart));
			this.lblDefaultRegion = new System.Windows.Forms.Label();
			this.cmbDefaultRegion = new Janus.Windows.EditControls.UIComboBox();
			this.intDefaultItemQuantity4Monitoring = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			this.lblDefaultItemQuantity4Monitoring = new System.Windows.Forms.Label();
			this.txtShopOwnerEmail = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblShopOwnerEmail = new System.Windows.Forms.Label();
			this.txtFeedbackEmail = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblFeedbackEmail = new System.Windows.Forms.Label();
			this.cbxStockMonitoring = new Janus.Windows.EditControls.UICheckBox();
			this.lblShippingTaxCalculationType = new System.Windows.Forms.Label();
			this.cmbShippingTaxCalculationType = new Janus.Windows.EditControls.UIComboBox();
			this.lblMinOrderValue = new System.Windows.Forms.Label();
			this.cbxMinOrderValue = new Janus.Windows.EditControls.UICheckBox();
			this.numMinOrderValue = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.cbxEnableSSL = new Janus.Windows.EditControls.UICheckBox();
			this.lblEnableSSL = new System.Windows.Forms.Label();
			this.pnlControls.SuspendLayout();
			this.SuspendLayout();
			this.pnlControls.Controls.Add(this.lblEnableSSL);
			this.pnlControls.Controls.Add(this.cbxEnableSSL);
			this.pnlControls.Controls.Add(this.numMinOrderValue);
			this.pnlControls.Controls.Add(this.cbxMinOrderValue);
			this.pnlControls.Controls.Add(this.lblMinOrderValue);
			this.pnlControls.Controls.Add(this.intDefaultItemQuantity4Monitoring);
			this.pnlControls.Controls.Add(this.lblDefaultItemQuantity4Monitoring);
			this.pnlControls.Controls.Add(this.cbxStockMonitoring);
			this.pnlControls.Controls.Add(this.lblDefaultRegion);
			this.pnlControls.Controls.Add(this.cmbDefaultRegion);
			this.pnlControls.Controls.Add(this.txtShopOwnerEmail);
			this.pnlControls.Controls.Add(this.lblShopOwnerEmail);
			this.pnlControls.Controls.Add(this.txtFeedbackEmail);
			this.pnlControls.Controls.Add(this.lblFeedbackEmail);
			this.pnlControls.Controls.Add(this.lblShippingTaxCalculationType);
			this.pnlControls.Controls.Add(this.cmbShippingTaxCalculationType);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(544, 386);
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			this.lblDefaultRegion.AutoSize = true;
			this.lblDefaultRegion.Location = new System.Drawing.Point(16, 18);
			this.lblDefaultRegion.Name = "lblDefaultRegion";
			this.lblDefaultRegion.Size = new System.Drawing.Size(78, 17);
			this.lblDefaultRegion.TabIndex = 0;
			this.lblDefaultRegion.Text = "Default Region";
			this.cmbDefaultRegion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.cmbDefaultRegion.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbDefaultRegion.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbDefaultRegion.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbDefaultRegion.Location = new System.Drawing.Point(264, 16);
			this.cmbDefaultRegion.Name = "cmbDefaultRegion";
			this.cmbDefaultRegion.Size = new System.Drawing.Size(264, 21);
			this.cmbDefaultRegion.TabIndex = 1;
			this.cmbDefaultRegion.UseThemes = false;
			this.intDefaultItemQuantity4Monitoring.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.intDefaultItemQuantity4Monitoring.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.intDefaultItemQuantity4Monitoring.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.intDefaultItemQuantity4Monitoring.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.intDefaultItemQuantity4Monitoring.Location = new System.Drawing.Point(264, 248);
			this.intDefaultItemQuantity4Monitoring.Maximum = 32767;
			this.intDefaultItemQuantity4Monitoring.MaxLength = 5;
			this.intDefaultItemQuantity4Monitoring.Name = "intDefaultItemQuantity4Monitoring";
			this.intDefaultItemQuantity4Monitoring.Size = new System.Drawing.Size(80, 21);
			this.intDefaultItemQuantity4Monitoring.TabIndex = 10;
			this.intDefaultItemQuantity4Monitoring.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.lblDefaultItemQuantity4Monitoring.AutoSize = true;
			this.lblDefaultItemQuantity4Monitoring.Location = new System.Drawing.Point(16, 248);
			this.lblDefaultItemQuantity4Monitoring.Name = "lblDefaultItemQuantity4Monitoring";
			this.lblDefaultItemQuantity4Monitoring.Size = new System.Drawing.Size(99, 17);
			this.lblDefaultItemQuantity4Monitoring.TabIndex = 9;
			this.lblDefaultItemQuantity4Monitoring.Text = "Lowest Stock Level";
			this.txtShopOwnerEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.txtShopOwnerEmail.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtShopOwnerEmail.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtShopOwnerEmail.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtShopOwnerEmail.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Default;
			this.txtShopOwnerEmail.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtShopOwnerEmail.Location = new System.Drawing.Point(264, 47);
			this.txtShopOwnerEmail.MaxLength = 255;
			this.txtShopOwnerEmail.Name = "txtShopOwnerEmail";
			this.txtShopOwnerEmail.Size = new System.Drawing.Size(264, 21);
			this.txtShopOwnerEmail.TabIndex = 3;
			this.txtShopOwnerEmail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.lblShopOwnerEmail.AutoSize = true;
			this.lblShopOwnerEmail.Location = new System.Drawing.Point(16, 49);
			this.lblShopOwnerEmail.Name = "lblShopOwnerEmail";
			this.lblShopOwnerEmail.Size = new System.Drawing.Size(137, 17);
			this.lblShopOwnerEmail.TabIndex = 2;
			this.lblShopOwnerEmail.Text = "Order Notification Email(s)";
			this.txtFeedbackEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.txtFeedbackEmail.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtFeedbackEmail.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtFeedbackEmail.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtFeedbackEmail.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Default;
			this.txtFeedbackEmail.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtFeedbackEmail.Location = new System.Drawing.Point(264, 79);
			this.txtFeedbackEmail.MaxLength = 255;
			this.txtFeedbackEmail.Name = "txtFeedbackEmail";
			this.txtFeedbackEmail.Size = new System.Drawing.Size(264, 21);
			this.txtFeedbackEmail.TabIndex = 5;
			this.txtFeedbackEmail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.lblFeedbackEmail.AutoSize = true;
			this.lblFeedbackEmail.Location = new System.Drawing.Point(16, 81);
			this.lblFeedbackEmail.Name = "lblFeedbackEmail";
			this.lblFeedbackEmail.Size = new System.Drawing.Size(96, 17);
			this.lblFeedbackEmail.TabIndex = 4;
			this.lblFeedbackEmail.Text = "Feedback Email(s)";
			this.cbxStockMonitoring.Location = new System.Drawing.Point(264, 216);
			this.cbxStockMonitoring.Name = "cbxStockMonitoring";
			this.cbxStockMonitoring.ShowFocusRectangle = false;
			this.cbxStockMonitoring.Size = new System.Drawing.Size(592, 23);
			this.cbxStockMonitoring.TabIndex = 8;
			this.cbxStockMonitoring.Text = "Enable Stock monitoring for all products";
			this.cbxStockMonitoring.CheckedChanged += new System.EventHandler(this.cbxStockMonitoring_CheckedChanged);
			this.lblShippingTaxCalculationType.AutoSize = true;
			this.lblShippingTaxCalculationType.Location = new System.Drawing.Point(16, 114);
			this.lblShippingTaxCalculationType.Name = "lblShippingTaxCalculationType";
			this.lblShippingTaxCalculationType.Size = new System.Drawing.Size(214, 17);
			this.lblShippingTaxCalculationType.TabIndex = 6;
			this.lblShippingTaxCalculationType.Text = "Calculate tax for delivery charge based on";
			this.cmbShippingTaxCalculationType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.cmbShippingTaxCalculationType.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbShippingTaxCalculationType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbShippingTaxCalculationType.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbShippingTaxCalculationType.Location = new System.Drawing.Point(264, 112);
			this.cmbShippingTaxCalculationType.Name = "cmbShippingTaxCalculationType";
			this.cmbShippingTaxCalculationType.Size = new System.Drawing.Size(264, 21);
			this.cmbShippingTaxCalculationType.TabIndex = 7;
			this.cmbShippingTaxCalculationType.UseThemes = false;
			this.lblMinOrderValue.AutoSize = true;
			this.lblMinOrderValue.Location = new System.Drawing.Point(16, 175);
			this.lblMinOrderValue.Name = "lblMinOrderValue";
			this.lblMinOrderValue.Size = new System.Drawing.Size(110, 17);
			this.lblMinOrderValue.TabIndex = 20;
			this.lblMinOrderValue.Text = "Minimum order value";
			this.cbxMinOrderValue.Location = new System.Drawing.Point(264, 145);
			this.cbxMinOrderValue.Name = "cbxMinOrderValue";
			this.cbxMinOrderValue.ShowFocusRectangle = false;
			this.cbxMinOrderValue.Size = new System.Drawing.Size(408, 23);
			this.cbxMinOrderValue.TabIndex = 21;
			this.cbxMinOrderValue.Text = "Enable minimum order value";
			this.cbxMinOrderValue.CheckedChanged += new System.EventHandler(this.cbxMinOrderValue_CheckedChanged);
			this.numMinOrderValue.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numMinOrderValue.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numMinOrderValue.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numMinOrderValue.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numMinOrderValue.Location = new System.Drawing.Point(264, 172);
			this.numMinOrderValue.MaxLength = 13;
			this.numMinOrderValue.Name = "numMinOrderValue";
			this.numMinOrderValue.Size = new System.Drawing.Size(144, 21);
			this.numMinOrderValue.TabIndex = 22;
			this.numMinOrderValue.Text = "0.00";
			this.numMinOrderValue.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.numMinOrderValue.Value = new decimal(new int[] {
																																0,
																																0,
																																0,
																																0});
			this.cbxEnableSSL.Location = new System.Drawing.Point(264, 290);
			this.cbxEnableSSL.Name = "cbxEnableSSL";
			this.cbxEnableSSL.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cbxEnableSSL.ShowFocusRectangle = false;
			this.cbxEnableSSL.Size = new System.Drawing.Size(272, 16);
			this.cbxEnableSSL.TabIndex = 23;
			this.cbxEnableSSL.Text = "Enable Secure Checkout process";
			this.cbxEnableSSL.Visible = false;
			this.lblEnableSSL.AutoSize = true;
			this.lblEnableSSL.Location = new System.Drawing.Point(280, 306);
			this.lblEnableSSL.Name = "lblEnableSSL";
			this.lblEnableSSL.Size = new System.Drawing.Size(250, 17);
			this.lblEnableSSL.TabIndex = 24;
			this.lblEnableSSL.Text = "(requires Secure Ceritficate enabled for website) ";
			this.lblEnableSSL.Visible = false;
			this.AutoScroll = true;
			this.Name = "SettingsEditorPart";
			this.Size = new System.Drawing.Size(544, 464);
			this.pnlControls.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods

		/// <summary>
		/// 	Binds the controls.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls();

			// Item lists flow one way from the model and are bound before SelectedItem, so the
			// selection binding meets an already filled list. Both combos use the name-only
			// formatter.
			this.BindListProperty( this.cmbDefaultRegion, "Items", "Regions", this.comboboxDisplayFormatter, PropertyBindingFlags.TransfersModelToControl );
			this.BindProperty( this.cmbDefaultRegion, "SelectedItem", "DefaultRegion", this.comboboxDisplayFormatter );
			this.BindMember( this.txtFeedbackEmail, "Text", "FeedbackEmail" );
			this.BindMember( this.txtShopOwnerEmail, "Text", "ShopOwnerEmail" );

			// StockMonitoring drives both the checkbox and whether the quantity box is enabled.
			this.BindMember( this.cbxStockMonitoring, "Checked", "StockMonitoring" );
			this.BindMember( this.intDefaultItemQuantity4Monitoring, "Value", "DefaultItemQuantity4Monitoring" );
			this.BindMember( this.intDefaultItemQuantity4Monitoring, "Enabled", "StockMonitoring" );

			this.BindListProperty( this.cmbShippingTaxCalculationType, "Items", "ShippingTaxCalculationTypes", this.comboboxDisplayFormatter, PropertyBindingFlags.TransfersModelToControl );
			this.BindProperty( this.cmbShippingTaxCalculationType, "SelectedItem", "ShippingTaxCalculationType", this.comboboxDisplayFormatter );

			// UseMinOrderValue likewise gates the amount box, while MinOrderValue carries its
			// value.
			this.BindMember( this.cbxMinOrderValue, "Checked", "UseMinOrderValue" );
			this.BindMember( this.numMinOrderValue, "Enabled", "UseMinOrderValue" );
			this.BindMember( this.numMinOrderValue, "Value", "MinOrderValue" );
		}
		#endregion

		#region Fields

		/// <summary>
		/// 	Formatter for the setting combobox
		/// </summary>
		protected IItemsCollectionFormatter comboboxDisplayFormatter = new ObjectToUiComboBoxItemFormatter( true /*nameOnly */);

		protected System.Windows.Forms.Label lblDefaultRegion;

		protected Janus.Windows.EditControls.UIComboBox cmbDefaultRegion;

		protected Janus.Windows.GridEX.EditControls.EditBox txtShopOwnerEmail;

		protected System.Windows.Forms.Label lblShopOwnerEmail;

		protected Janus.Windows.GridEX.EditControls.EditBox txtFeedbackEmail;

		protected System.Windows.Forms.Label lblFeedbackEmail;

		protected Janus.Windows.GridEX.EditControls.IntegerUpDown intDefaultItemQuantity4Monitoring;

		protected System.Windows.Forms.Label lblDefaultItemQuantity4Monitoring;

		protected System.Windows.Forms.Label lblShippingTaxCalculationType;

		protected Janus.Windows.EditControls.UIComboBox cmbShippingTaxCalculationType;

		protected System.Windows.Forms.Label lblMinOrderValue;

		protected Janus.Windows.EditControls.UICheckBox cbxMinOrderValue;

		protected Janus.Windows.GridEX.EditControls.NumericEditBox numMinOrderValue;

		protected Janus.Windows.EditControls.UICheckBox cbxEnableSSL;

		protected System.Windows.Forms.Label lblEnableSSL;

		protected Janus.Windows.EditControls.UICheckBox cbxStockMonitoring;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Toggles the quantity box as soon as the checkbox changes, alongside the Enabled binding
		/// to StockMonitoring.
		/// </summary>
		private void cbxStockMonitoring_CheckedChanged(object sender, System.EventArgs e)
		{
			this.intDefaultItemQuantity4Monitoring.Enabled = this.cbxStockMonitoring.Checked;
		}

		/// <summary>
		/// Gives the minimum order amount box the same immediate toggle.
		/// </summary>
		private void cbxMinOrderValue_CheckedChanged(object sender, System.EventArgs e)
		{
			this.numMinOrderValue.Enabled = this.cbxMinOrderValue.Checked;
		}
	}
}
