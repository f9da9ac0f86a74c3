/*
 * Modal dialog for entering one shipping band: an upper bound and a price. The constructor sets
 * the title and the bound label from the shipping type id. Done validates the inputs and returns
 * OK, while Cancel returns Cancel through the designer's CancelButton wiring. Callers preset and
 * read values through the Price, HightBound and LowBound properties, which wrap the numeric edit
 * boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement.ShippingEditors
{
	public class DeliveryRangeDialog : BaseForm
	{
		private System.Windows.Forms.Panel panel1;
		protected Janus.Windows.EditControls.UIButton butSaveItem;
		protected Janus.Windows.EditControls.UIButton butCancel;
		protected System.Windows.Forms.Label lblPrice;
		protected Janus.Windows.GridEX.EditControls.NumericEditBox numPrice;
		protected System.Windows.Forms.Label lblName;
		protected Janus.Windows.GridEX.EditControls.NumericEditBox numHightBound;
		protected Janus.Windows.GridEX.EditControls.NumericEditBox numLowBound;
		protected System.Windows.Forms.Label lblTopRangeBound;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Kept so the Done handler can pick the bound limit that matches the label chosen in the
		/// constructor.
		/// </summary>
		protected int shippingTypeId;

		public DeliveryRangeDialog(bool newRange, int shippingTypeId)
		{
			InitializeComponent();
			this.Text = newRange ? "New Band" : "Edit Band";
			this.shippingTypeId = shippingTypeId;
			// For any other type id the label keeps its designer text "Top Range Bound".
			if(shippingTypeId == ShippingType.OrderWeightShippingTypeId)
			{
				lblTopRangeBound.Text = "Maximum Weight (kg)";
			}
			else if(shippingTypeId == ShippingType.OrderValueShippingTypeId)
			{
				lblTopRangeBound.Text = "Maximum Value";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.butSaveItem = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.lblPrice = new System.Windows.Forms.Label();
			this.numPrice = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.lblName = new System.Windows.Forms.Label();
			this.numHightBound = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.numLowBound = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.lblTopRangeBound = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.panel1.Controls.Add(this.butSaveItem);
			this.panel1.Controls.Add(this.butCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 127);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(329, 52);
			this.panel1.TabIndex = 6;
			// 
			// butSaveItem
			// 
			this.butSaveItem.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.butSaveItem.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butSaveItem.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butSaveItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butSaveItem.Location = new System.Drawing.Point(149, 13);
			this.butSaveItem.Name = "butSaveItem";
			this.butSaveItem.ShowFocusRectangle = false;
			this.butSaveItem.Size = new System.Drawing.Size(80, 26);
			this.butSaveItem.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butSaveItem.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butSaveItem.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butSaveItem.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butSaveItem.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butSaveItem.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butSaveItem.TabIndex = 0;
			this.butSaveItem.Text = "Done";
			this.butSaveItem.UseThemes = false;
			this.butSaveItem.Click += new System.EventHandler(this.butSaveItem_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(239, 13);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 26);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// lblPrice
			// 
			this.lblPrice.AutoSize = true;
			this.lblPrice.BackColor = System.Drawing.Color.Transparent;
			this.lblPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPrice.Location = new System.Drawing.Point(16, 77);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(33, 17);
			this.lblPrice.TabIndex = 2;
			this.lblPrice.Text = "Price";
			this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numPrice
			// 
			this.numPrice.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numPrice.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numPrice.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numPrice.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numPrice.Location = new System.Drawing.Point(160, 75);
			this.numPrice.MaxLength = 13;
			this.numPrice.Name = "numPrice";
			this.numPrice.Size = new System.Drawing.Size(120, 21);
			this.numPrice.TabIndex = 3;
			this.numPrice.Text = "0.00";
			this.numPrice.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.numPrice.Value = 0;
			this.numPrice.ValueType = Janus.Windows.GridEX.NumericEditValueType.Currency;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.BackColor = System.Drawing.Color.Transparent;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblName.Location = new System.Drawing.Point(16, 103);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(33, 17);
			this.lblName.TabIndex = 4;
			this.lblName.Text = "From";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblName.Visible = false;
			// 
			// numHightBound
			// 
			this.numHightBound.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numHightBound.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numHightBound.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numHightBound.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numHightBound.Location = new System.Drawing.Point(160, 26);
			this.numHightBound.MaxLength = 13;
			this.numHightBound.Name = "numHightBound";
			this.numHightBound.Size = new System.Drawing.Size(120, 21);
			this.numHightBound.TabIndex = 1;
			this.numHightBound.Text = "0.00";
			this.numHightBound.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.numHightBound.Value = 0;
			this.numHightBound.ValueType = Janus.Windows.GridEX.NumericEditValueType.Currency;
			// 
			// numLowBound
			// 
			this.numLowBound.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numLowBound.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numLowBound.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numLowBound.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numLowBound.Location = new System.Drawing.Point(64, 103);
			this.numLowBound.MaxLength = 13;
			this.numLowBound.Name = "numLowBound";
			this.numLowBound.Size = new System.Drawing.Size(120, 21);
			this.numLowBound.TabIndex = 5;
			this.numLowBound.Text = "0.00";
			this.numLowBound.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.numLowBound.Value = 0;
			this.numLowBound.ValueType = Janus.Windows.GridEX.NumericEditValueType.Currency;
			this.numLowBound.Visible = false;
			// 
			// lblTopRangeBound
			// 
			this.lblTopRangeBound.AutoSize = true;
			this.lblTopRangeBound.BackColor = System.Drawing.Color.Transparent;
			this.lblTopRangeBound.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTopRangeBound.Location = new System.Drawing.Point(16, 28);
			this.lblTopRangeBound.Name = "lblTopRangeBound";
			this.lblTopRangeBound.Size = new System.Drawing.Size(104, 17);
			this.lblTopRangeBound.TabIndex = 0;
			this.lblTopRangeBound.Text = "Top Range Bound";
			this.lblTopRangeBound.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DeliveryRangeDialog
			// 
			this.AcceptButton = this.butSaveItem;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(329, 179);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.lblTopRangeBound);
			this.Controls.Add(this.numPrice);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.numHightBound);
			this.Controls.Add(this.numLowBound);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DeliveryRangeDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Range";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers
		private void butSaveItem_Click(object sender, System.EventArgs e)
		{
			// A zero or negative bound throws before any range check, so DialogResult is not set.
			if(HightBound <= 0)
			{
				throw new PlannedException("Please enter top range bound.");
			}
			CommonConstraints.ValidateRangeDouble(null, "Price", Price, 0, CommonConstraints.PriceMax);
			// For type ids other than weight and value, the bound is only checked to be positive.
			if(shippingTypeId == ShippingType.OrderWeightShippingTypeId)
			{
				CommonConstraints.ValidateRangeDouble(null, "Maximum Weight (kg)", HightBound, 0, CommonConstraints.ProductWeightMax);
			}
			else if(shippingTypeId == ShippingType.OrderValueShippingTypeId)
			{
				CommonConstraints.ValidateRangeDouble(null, "Maximum Value", HightBound, 0, CommonConstraints.PriceMax);
			}
			// Setting DialogResult on a modally shown form closes it.
			DialogResult = DialogResult.OK;
		}
		#endregion
	
		public double Price
		{
			get
			{
				return (double)numPrice.Value;
			}
			set
			{
				numPrice.Value = value;
			}
		}

		public double HightBound
		{
			get
			{
				return (double)numHightBound.Value;
			}
			set
			{
				numHightBound.Value = value;
			}
		}

		/// <summary>
		/// Its edit box is hidden, so this returns only what a caller set, or 0 by default.
		/// </summary>
		public double LowBound
		{
			get
			{
				return (double)numLowBound.Value;
			}
			set
			{
				numLowBound.Value = value;
			}
		}

	}
}
