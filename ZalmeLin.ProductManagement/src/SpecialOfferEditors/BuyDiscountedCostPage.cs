/*
 * A discount wizard page that computes nothing itself. BindControls links each control to a member
 * by name: product name and original price go into labels, the combo selects a DiscountType, the
 * numeric box edits BuyCost, and two labels show the unit and the offer price. The three buttons
 * are bound to PrevStep, Finished and Exit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	/// <summary>
	/// Last page of a discounted product offer: the kind and size of the discount and the price
	/// that results from it.
	/// </summary>
	public class BuyDiscountedCostPage : UiPart
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel pnlBack;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label lblOriginalPrice;
		private System.Windows.Forms.Label lblOriginalPriceValue;
		private System.Windows.Forms.Label lblDiscount;
		private Janus.Windows.EditControls.UIComboBox cmbPriceRule;
		/// <summary>
		/// Unlike the other controls, this one is protected, so derived pages can reach the amount
		/// editor.
		/// </summary>
		protected NumericEditEx numCost;
		private System.Windows.Forms.Label lblPerOrCur;
		private System.Windows.Forms.Label lblNewPrice;
		private System.Windows.Forms.Label lblNewPriceValue;
		private System.Windows.Forms.Panel pnlButtons;
		private Janus.Windows.EditControls.UIButton btnPrev;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnFinish;
		private Container components = null;

		public BuyDiscountedCostPage()
		{
			InitializeComponent();
		}

		protected override void BindControls()
		{
			base.BindControls();
			this.BindMember(lblProductName, "Text", "BuyDiscountedProductName");
			this.BindMember(lblOriginalPriceValue, "Text", "DiscountProductPrice");
			// SelectedValue is the item's DiscountType (Percent or FlatValue), so the bound member
			// exchanges enum values, not the display text.
			this.BindMember(cmbPriceRule, "SelectedValue", "BuyDiscountedType");
			this.BindMember(numCost, "Value", "BuyCost");
			this.BindMember(lblPerOrCur, "Text", "CurrencyOrPercent");
			this.BindMember(lblNewPriceValue, "Text", "DiscountProductNewPrice");
			this.BindMember(btnPrev, "Click", "PrevStep");
			this.BindMember(btnFinish, "Click", "Finished");
			this.BindMember(btnCancel, "Click", "Exit");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
			this.pnlBack = new System.Windows.Forms.Panel();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblProductName = new System.Windows.Forms.Label();
			this.lblOriginalPrice = new System.Windows.Forms.Label();
			this.lblOriginalPriceValue = new System.Windows.Forms.Label();
			this.lblDiscount = new System.Windows.Forms.Label();
			this.cmbPriceRule = new Janus.Windows.EditControls.UIComboBox();
			this.numCost = new NumericEditEx();
			this.lblPerOrCur = new System.Windows.Forms.Label();
			this.lblNewPrice = new System.Windows.Forms.Label();
			this.lblNewPriceValue = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnPrev = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.btnFinish = new Janus.Windows.EditControls.UIButton();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pnlBack.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBack
			// 
			this.pnlBack.BackColor = System.Drawing.Color.White;
			this.pnlBack.Controls.Add(this.lblProduct);
			this.pnlBack.Controls.Add(this.lblProductName);
			this.pnlBack.Controls.Add(this.lblOriginalPrice);
			this.pnlBack.Controls.Add(this.lblOriginalPriceValue);
			this.pnlBack.Controls.Add(this.lblDiscount);
			this.pnlBack.Controls.Add(this.cmbPriceRule);
			this.pnlBack.Controls.Add(this.numCost);
			this.pnlBack.Controls.Add(this.lblPerOrCur);
			this.pnlBack.Controls.Add(this.lblNewPrice);
			this.pnlBack.Controls.Add(this.lblNewPriceValue);
			this.pnlBack.Controls.Add(this.pnlButtons);
			this.pnlBack.Controls.Add(this.lblTitle);
			this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBack.Name = "pnlBack";
			this.pnlBack.Size = new System.Drawing.Size(760, 500);
			this.pnlBack.TabIndex = 0;
			// 
			// lblProduct
			// 
			this.lblProduct.Location = new System.Drawing.Point(16, 56);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(160, 20);
			this.lblProduct.TabIndex = 1;
			this.lblProduct.Text = "Product:";
			// 
			// lblProductName
			// 
			this.lblProductName.Location = new System.Drawing.Point(184, 56);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(500, 20);
			this.lblProductName.TabIndex = 2;
			// 
			// lblOriginalPrice
			// 
			this.lblOriginalPrice.Location = new System.Drawing.Point(16, 84);
			this.lblOriginalPrice.Name = "lblOriginalPrice";
			this.lblOriginalPrice.Size = new System.Drawing.Size(160, 20);
			this.lblOriginalPrice.TabIndex = 3;
			this.lblOriginalPrice.Text = "Price:";
			// 
			// lblOriginalPriceValue
			// 
			this.lblOriginalPriceValue.Location = new System.Drawing.Point(184, 84);
			this.lblOriginalPriceValue.Name = "lblOriginalPriceValue";
			this.lblOriginalPriceValue.Size = new System.Drawing.Size(200, 20);
			this.lblOriginalPriceValue.TabIndex = 4;
			// 
			// lblDiscount
			// 
			this.lblDiscount.Location = new System.Drawing.Point(16, 116);
			this.lblDiscount.Name = "lblDiscount";
			this.lblDiscount.Size = new System.Drawing.Size(160, 20);
			this.lblDiscount.TabIndex = 5;
			this.lblDiscount.Text = "Discount:";
			// 
			// cmbPriceRule
			// 
			uiComboBoxItem1.Text = "percent discount";
			uiComboBoxItem1.Value = DiscountType.Percent;
			uiComboBoxItem2.Text = "fixed price";
			uiComboBoxItem2.Value = DiscountType.FlatValue;
			this.cmbPriceRule.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
																								 uiComboBoxItem1,
																								 uiComboBoxItem2});
			this.cmbPriceRule.Location = new System.Drawing.Point(184, 114);
			this.cmbPriceRule.Name = "cmbPriceRule";
			this.cmbPriceRule.Size = new System.Drawing.Size(140, 20);
			this.cmbPriceRule.TabIndex = 6;
			// 
			// numCost
			// 
			this.numCost.Location = new System.Drawing.Point(336, 114);
			this.numCost.Name = "numCost";
			this.numCost.NumericEditType = NumericEditType.Decimal;
			this.numCost.Size = new System.Drawing.Size(72, 20);
			this.numCost.TabIndex = 7;
			// 
			// lblPerOrCur
			// 
			this.lblPerOrCur.Location = new System.Drawing.Point(416, 116);
			this.lblPerOrCur.Name = "lblPerOrCur";
			this.lblPerOrCur.Size = new System.Drawing.Size(120, 20);
			this.lblPerOrCur.TabIndex = 8;
			// 
			// lblNewPrice
			// 
			this.lblNewPrice.Location = new System.Drawing.Point(16, 148);
			this.lblNewPrice.Name = "lblNewPrice";
			this.lblNewPrice.Size = new System.Drawing.Size(160, 20);
			this.lblNewPrice.TabIndex = 9;
			this.lblNewPrice.Text = "Offer price:";
			// 
			// lblNewPriceValue
			// 
			this.lblNewPriceValue.Location = new System.Drawing.Point(184, 148);
			this.lblNewPriceValue.Name = "lblNewPriceValue";
			this.lblNewPriceValue.Size = new System.Drawing.Size(200, 20);
			this.lblNewPriceValue.TabIndex = 10;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
			this.pnlButtons.Controls.Add(this.btnPrev);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnFinish);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(760, 40);
			this.pnlButtons.TabIndex = 11;
			// 
			// btnPrev
			// 
			this.btnPrev.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnPrev.Location = new System.Drawing.Point(488, 10);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(80, 20);
			this.btnPrev.TabIndex = 2;
			this.btnPrev.Text = "< Previous";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(576, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 20);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// btnFinish
			// 
			this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnFinish.Location = new System.Drawing.Point(664, 10);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 20);
			this.btnFinish.TabIndex = 0;
			this.btnFinish.Text = "Finish";
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((byte)(225)), ((byte)(231)), ((byte)(237)));
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(760, 38);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Discount";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// BuyDiscountedCostPage
			// 
			this.Controls.Add(this.pnlBack);
			this.Name = "BuyDiscountedCostPage";
			this.Size = new System.Drawing.Size(760, 500);
			this.pnlBack.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
