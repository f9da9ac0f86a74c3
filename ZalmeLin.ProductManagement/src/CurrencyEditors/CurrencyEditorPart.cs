/*
 * Lays out a currency settings panel with four drop-down lists, for the currency, its display
 * format, its grouping separator and its decimal separator, plus an explanatory label.
 * BindControls ties each list's Items and SelectedItem to a pair of model properties by name. The
 * names match the list and selected-value properties that CurrencyEditorTask exposes. Each list
 * has its own formatter, which turns model objects into combo box items. The currency list's
 * formatter draws item text through CurrencyRender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using Janus.Windows.UI.Dock;
using Janus.Windows.EditControls;


namespace ZalmeLin.ProductManagement.CurrencyEditors
{
	/// <summary>
	/// Builds its controls inside the pnlControls panel and the ilMain image list inherited from
	/// BaseRowEditor, so InitializeComponent must run before those inherited members are used.
	/// </summary>
	public class CurrencyEditorPart : BaseRowEditor
	{
		#region Class Fields
		protected System.Windows.Forms.Label lblName;
		protected UIComboBox cmbDisplayFormat;
		protected System.Windows.Forms.Label lblDisplayFormat;
		protected System.Windows.Forms.Label lblGroupingSeparator;
		protected UIComboBox cmbGroupingSeparator;
		protected System.Windows.Forms.Label lblDecimalSeparator;
		protected UIComboBox cmbDecimalSeparator;
		
		protected UIComboBox cmbName;
		private System.Windows.Forms.Label lblInfo;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Each combo box gets its own formatter instance, and that one instance serves both its
		/// Items and SelectedItem bindings, so list entries and the selected value are converted
		/// the same way.
		/// </summary>
		IItemsCollectionFormatter currencyDisplayFormatter = new ObjectToUiComboBoxItemFormatter(true);
		IItemsCollectionFormatter currencyGroupingSeparatorFormatter = new ObjectToUiComboBoxItemFormatter(true);
		IItemsCollectionFormatter currencyDecimalSeparatorFormatter = new ObjectToUiComboBoxItemFormatter(true);
		/// <summary>
		/// Unlike the separator and format formatters, this one renders through CurrencyRender, so
		/// each currency appears in the list by its Name.
		/// </summary>
		IItemsCollectionFormatter allCurrenciesFormatter = new ObjectToUiComboBoxItemFormatter(new CurrencyRender(), true);
		#endregion

		public CurrencyEditorPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit dispose, not during finalization, and
			// only if one was created.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CurrencyEditorPart));
      this.lblName = new System.Windows.Forms.Label();
      this.cmbDisplayFormat = new Janus.Windows.EditControls.UIComboBox();
      this.lblDisplayFormat = new System.Windows.Forms.Label();
      this.lblGroupingSeparator = new System.Windows.Forms.Label();
      this.cmbGroupingSeparator = new Janus.Windows.EditControls.UIComboBox();
      this.lblDecimalSeparator = new System.Windows.Forms.Label();
      this.cmbDecimalSeparator = new Janus.Windows.EditControls.UIComboBox();
      this.cmbName = new Janus.Windows.EditControls.UIComboBox();
      this.lblInfo = new System.Windows.Forms.Label();
      this.pnlControls.SuspendLayout();
      this.SuspendLayout();
      // pnlControls
      this.pnlControls.Controls.Add(this.lblInfo);
      this.pnlControls.Controls.Add(this.cmbName);
      this.pnlControls.Controls.Add(this.lblDecimalSeparator);
      this.pnlControls.Controls.Add(this.cmbDecimalSeparator);
      this.pnlControls.Controls.Add(this.lblGroupingSeparator);
      this.pnlControls.Controls.Add(this.cmbGroupingSeparator);
      this.pnlControls.Controls.Add(this.lblDisplayFormat);
      this.pnlControls.Controls.Add(this.cmbDisplayFormat);
      this.pnlControls.Controls.Add(this.lblName);
      this.pnlControls.Name = "pnlControls";
      this.pnlControls.Size = new System.Drawing.Size(344, 264);
      // ilMain
      this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
      // lblName
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(16, 14);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(33, 17);
      this.lblName.TabIndex = 100;
      this.lblName.Text = "Name";
      // cmbDisplayFormat
      this.cmbDisplayFormat.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
      this.cmbDisplayFormat.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
      this.cmbDisplayFormat.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.cmbDisplayFormat.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
      this.cmbDisplayFormat.Location = new System.Drawing.Point(144, 40);
      this.cmbDisplayFormat.Name = "cmbDisplayFormat";
      this.cmbDisplayFormat.Size = new System.Drawing.Size(184, 21);
      this.cmbDisplayFormat.TabIndex = 2;
      this.cmbDisplayFormat.UseThemes = false;
      // lblDisplayFormat
      this.lblDisplayFormat.AutoSize = true;
      this.lblDisplayFormat.Location = new System.Drawing.Point(16, 42);
      this.lblDisplayFormat.Name = "lblDisplayFormat";
      this.lblDisplayFormat.Size = new System.Drawing.Size(79, 17);
      this.lblDisplayFormat.TabIndex = 100;
      this.lblDisplayFormat.Text = "Display Format";
      // lblGroupingSeparator
      this.lblGroupingSeparator.AutoSize = true;
      this.lblGroupingSeparator.Location = new System.Drawing.Point(16, 68);
      this.lblGroupingSeparator.Name = "lblGroupingSeparator";
      this.lblGroupingSeparator.Size = new System.Drawing.Size(102, 17);
      this.lblGroupingSeparator.TabIndex = 100;
      this.lblGroupingSeparator.Text = "Grouping Separator";
      // cmbGroupingSeparator
      this.cmbGroupingSeparator.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
      this.cmbGroupingSeparator.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
      this.cmbGroupingSeparator.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.cmbGroupingSeparator.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
      this.cmbGroupingSeparator.Location = new System.Drawing.Point(144, 66);
      this.cmbGroupingSeparator.Name = "cmbGroupingSeparator";
      this.cmbGroupingSeparator.Size = new System.Drawing.Size(184, 21);
      this.cmbGroupingSeparator.TabIndex = 3;
      this.cmbGroupingSeparator.UseThemes = false;
      // lblDecimalSeparator
      this.lblDecimalSeparator.AutoSize = true;
      this.lblDecimalSeparator.Location = new System.Drawing.Point(16, 96);
      this.lblDecimalSeparator.Name = "lblDecimalSeparator";
      this.lblDecimalSeparator.Size = new System.Drawing.Size(96, 17);
      this.lblDecimalSeparator.TabIndex = 100;
      this.lblDecimalSeparator.Text = "Decimal Separator";
      // cmbDecimalSeparator
      this.cmbDecimalSeparator.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
      this.cmbDecimalSeparator.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
      this.cmbDecimalSeparator.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.cmbDecimalSeparator.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
      this.cmbDecimalSeparator.Location = new System.Drawing.Point(144, 94);
      this.cmbDecimalSeparator.Name = "cmbDecimalSeparator";
      this.cmbDecimalSeparator.Size = new System.Drawing.Size(184, 21);
      this.cmbDecimalSeparator.TabIndex = 4;
      this.cmbDecimalSeparator.UseThemes = false;
      // cmbName
      this.cmbName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
      this.cmbName.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
      this.cmbName.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.cmbName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
      this.cmbName.Location = new System.Drawing.Point(144, 12);
      this.cmbName.Name = "cmbName";
      this.cmbName.Size = new System.Drawing.Size(184, 21);
      this.cmbName.TabIndex = 1;
      this.cmbName.UseThemes = false;
      // lblInfo
      this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
      this.lblInfo.Location = new System.Drawing.Point(16, 128);
      this.lblInfo.Name = "lblInfo";
      this.lblInfo.Size = new System.Drawing.Size(312, 23);
      this.lblInfo.TabIndex = 101;
      this.lblInfo.Text = "Please indicate how you would like the currency and prices to be presented.";
      this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // CurrencyEditorPart
      this.AutoScroll = true;
      this.AutoScrollMinSize = new System.Drawing.Size(330, 260);
      this.Name = "CurrencyEditorPart";
      this.Size = new System.Drawing.Size(344, 304);
      this.pnlControls.ResumeLayout(false);
      this.ResumeLayout(false);
    }
		#endregion

		/// <summary>
		/// Runs the base bindings first, then binds each combo box as a pair: Items to a list
		/// property, SelectedItem to the matching selected-value property.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls();
			// cmbDisplayFormat
			BindListProperty(cmbDisplayFormat, "Items", "DisplayFormats", currencyDisplayFormatter, PropertyBindingFlags.Bidirectional);
			// SelectedItem is bound after Items, so the selection is bound only once the list it
			// must come from is in place.
			BindProperty(cmbDisplayFormat, "SelectedItem", "SelectedDisplayFormat", currencyDisplayFormatter);
			
      // cmbGroupingSeparator
      BindListProperty(cmbGroupingSeparator, "Items", "GroupingSeparators", currencyGroupingSeparatorFormatter, PropertyBindingFlags.Bidirectional);
      BindProperty(cmbGroupingSeparator, "SelectedItem", "SelectedGroupingSeparator", currencyGroupingSeparatorFormatter);

      // cmbDecimalSeparator
      BindListProperty(cmbDecimalSeparator, "Items", "DecimalSeparators", currencyDecimalSeparatorFormatter, PropertyBindingFlags.Bidirectional);
      BindProperty(cmbDecimalSeparator, "SelectedItem", "SelectedDecimalSeparator", currencyDecimalSeparatorFormatter);

			// cmbName
			BindListProperty(cmbName, "Items", "Currencies", allCurrenciesFormatter, PropertyBindingFlags.Bidirectional);
			// Selecting a different entry here sets the model's SelectedCurrency, which refreshes
			// all the other fields.
			BindProperty(cmbName, "SelectedItem", "SelectedCurrency", allCurrenciesFormatter);
		}
	}
}
