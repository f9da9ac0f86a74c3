/*
 * Lets the user enter a tax value as either a percentage or a flat amount, with one numeric box
 * for each option. Checking either radio button raises IsTaxValuePercentageChanged and then calls
 * SetControlsState. SetControlsState enables only the box of the checked option, zeroes the other
 * box and focuses the enabled one. The IsTaxValuePercentage and IsTaxValueFlat setters set both
 * buttons and then apply the same state. Percentage and FlatValue expose the box values as object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Janus.Windows.GridEX.EditControls;
using Janus.Windows.EditControls;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI;

using NLog;

namespace ZalmeLin.ProductManagement.TaxEditors
{
	public class TaxValueEditor : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Raised from either button's CheckedChanged, or from NotityIsTaxValuePercentageChanged
        /// when that is called directly; handlers read IsTaxValuePercentage to learn the new mode.
        /// </summary>
        public event EventHandler IsTaxValuePercentageChanged;
		private System.ComponentModel.Container components = null;
        protected UIGroupBox gbpTaxValue;
        private NumericEditBox numPercentage;
        protected UIRadioButton rbtFlat;
        protected UIRadioButton rbtPercentage;
        private NumericEditBox numFlat;

		public TaxValueEditor()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.gbpTaxValue = new Janus.Windows.EditControls.UIGroupBox();
            this.numPercentage = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.rbtFlat = new Janus.Windows.EditControls.UIRadioButton();
            this.rbtPercentage = new Janus.Windows.EditControls.UIRadioButton();
            this.numFlat = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            ((System.ComponentModel.ISupportInitialize)(this.gbpTaxValue)).BeginInit();
            this.gbpTaxValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbpTaxValue
            // 
            this.gbpTaxValue.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.gbpTaxValue.Controls.Add(this.numPercentage);
            this.gbpTaxValue.Controls.Add(this.rbtFlat);
            this.gbpTaxValue.Controls.Add(this.rbtPercentage);
            this.gbpTaxValue.Controls.Add(this.numFlat);
            this.gbpTaxValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbpTaxValue.Location = new System.Drawing.Point(0, 0);
            this.gbpTaxValue.Name = "gbpTaxValue";
            this.gbpTaxValue.Size = new System.Drawing.Size(224, 80);
            this.gbpTaxValue.TabIndex = 0;
            this.gbpTaxValue.Text = "Tax Value";
            this.gbpTaxValue.UseThemes = false;
            this.gbpTaxValue.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // numPercentage
            // 
            this.numPercentage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.numPercentage.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.numPercentage.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.numPercentage.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.numPercentage.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.numPercentage.DecimalDigits = 2;
            this.numPercentage.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.numPercentage.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Currency;
            this.numPercentage.Location = new System.Drawing.Point(136, 17);
            this.numPercentage.MaxLength = 6;
            this.numPercentage.Name = "numPercentage";
            this.numPercentage.Size = new System.Drawing.Size(75, 20);
            this.numPercentage.TabIndex = 1;
            this.numPercentage.Text = "0.04";
            this.numPercentage.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.numPercentage.Value = 0.04;
            this.numPercentage.ValueType = Janus.Windows.GridEX.NumericEditValueType.Percentage;
            // 
            // rbtFlat
            // 
            this.rbtFlat.Location = new System.Drawing.Point(16, 47);
            this.rbtFlat.Name = "rbtFlat";
            this.rbtFlat.Size = new System.Drawing.Size(104, 23);
            this.rbtFlat.TabIndex = 2;
            this.rbtFlat.Text = "Flat value";
            this.rbtFlat.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.rbtFlat.CheckedChanged += new System.EventHandler(this.rbtPercentage_CheckedChanged);
            // 
            // rbtPercentage
            // 
            this.rbtPercentage.BackColor = System.Drawing.Color.Transparent;
            this.rbtPercentage.Checked = true;
            this.rbtPercentage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbtPercentage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbtPercentage.Location = new System.Drawing.Point(16, 16);
            this.rbtPercentage.Name = "rbtPercentage";
            this.rbtPercentage.Size = new System.Drawing.Size(104, 23);
            this.rbtPercentage.TabIndex = 0;
            this.rbtPercentage.TabStop = true;
            this.rbtPercentage.Text = "Percentage";
            this.rbtPercentage.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.rbtPercentage.CheckedChanged += new System.EventHandler(this.rbtPercentage_CheckedChanged);
            // 
            // numFlat
            // 
            this.numFlat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.numFlat.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.numFlat.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.numFlat.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.numFlat.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.numFlat.DecimalDigits = 2;
            this.numFlat.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.numFlat.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Currency;
            this.numFlat.Location = new System.Drawing.Point(136, 48);
            this.numFlat.MaxLength = 13;
            this.numFlat.Name = "numFlat";
            this.numFlat.Size = new System.Drawing.Size(75, 20);
            this.numFlat.TabIndex = 3;
            this.numFlat.Text = "0.04";
            this.numFlat.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.numFlat.Value = 0.04;
            this.numFlat.ValueType = Janus.Windows.GridEX.NumericEditValueType.Double;
            // 
            // TaxValueEditor
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gbpTaxValue);
            this.Name = "TaxValueEditor";
            this.Size = new System.Drawing.Size(224, 80);
            ((System.ComponentModel.ISupportInitialize)(this.gbpTaxValue)).EndInit();
            this.gbpTaxValue.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Title is the caption of the surrounding group box.
        /// </summary>
        public string Title
        {
            get { return gbpTaxValue.Text; }
            set { gbpTaxValue.Text = value; }
        }

        private void rbtPercentage_CheckedChanged(object sender, EventArgs e)
        {
            NotityIsTaxValuePercentageChanged();
            SetControlsState();
        }

        public void NotityIsTaxValuePercentageChanged()
        {
            if (IsTaxValuePercentageChanged != null)
            {
                IsTaxValuePercentageChanged(this, EventArgs.Empty);
            }
        }

        public bool IsTaxValuePercentage
        {
            get { return rbtPercentage.Checked; }
            set 
            {
                rbtPercentage.Checked = value;
                // Both buttons are set explicitly, so this setter never leaves the pair both
                // checked or both clear.
                rbtFlat.Checked = !value;
                SetControlsState();
            }
        }

        public bool IsTaxValueFlat
        {
            get { return rbtFlat.Checked; }
            set 
            {
                rbtFlat.Checked = value;
                rbtPercentage.Checked = !value; 
                SetControlsState();
            }
        }

        private void SetControlsState()
        {
            numPercentage.Enabled = rbtPercentage.Checked;
            numFlat.Enabled = rbtFlat.Checked;

            ProcessTaxControlValue(numPercentage);
            ProcessTaxControlValue(numFlat);
        }

        /// <summary>
        /// Zeroing the disabled box discards its entered value: 12.5 in numFlat becomes 0 when
        /// Percentage is chosen, and it is not restored on switching back.
        /// </summary>
        private void ProcessTaxControlValue(NumericEditBox editCtrl)
        {
            if (!editCtrl.Enabled)
            {
                editCtrl.Value = 0;
            }
            else
            {
                editCtrl.Focus();
            }
        }

        /// <summary>
        /// The value is passed to and from the box as is; this box is configured for a percentage
        /// value type, while numFlat holds a double.
        /// </summary>
        public object Percentage
        {
            get { return numPercentage.Value; }
            set { numPercentage.Value = value; }
        }

        public object FlatValue
        {
            get { return numFlat.Value; }
            set { numFlat.Value = value; }
        }
    }
}
