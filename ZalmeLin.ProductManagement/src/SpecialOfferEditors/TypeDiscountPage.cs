/*
 * Lets the user pick one of three special offer kinds with radio buttons, exposes the choice as
 * SelectedWizardType and raises SelectedWizardTypeChanged when a different button becomes checked.
 * BindControls hands that property and the Next and Cancel clicks to the base class binder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	/// <summary>
	/// First page of a new special offer: the kind of offer, which decides the pages that follow.
	/// </summary>
	public class TypeDiscountPage : UiPart
	{
		public event EventHandler SelectedWizardTypeChanged;

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel pnlBack;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.RadioButton rbBuyDiscounted;
		private System.Windows.Forms.RadioButton rbBuy1AndGet1Free;
		private System.Windows.Forms.RadioButton rbBuy2AndGet1Discount;
		private System.Windows.Forms.Panel pnlButtons;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnNext;
		private Container components = null;

		public TypeDiscountPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Calls the base first, then registers the property, maps btnNext's Click to NextStep and
		/// maps btnCancel's Click to Exit by name.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls();
			this.BindMember(this, "SelectedWizardType");
			this.BindMember(btnNext, "Click", "NextStep");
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
			this.pnlBack = new System.Windows.Forms.Panel();
			this.lblInfo = new System.Windows.Forms.Label();
			this.rbBuyDiscounted = new System.Windows.Forms.RadioButton();
			this.rbBuy1AndGet1Free = new System.Windows.Forms.RadioButton();
			this.rbBuy2AndGet1Discount = new System.Windows.Forms.RadioButton();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.btnNext = new Janus.Windows.EditControls.UIButton();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pnlBack.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBack
			// 
			this.pnlBack.BackColor = System.Drawing.Color.White;
			this.pnlBack.Controls.Add(this.lblInfo);
			this.pnlBack.Controls.Add(this.rbBuyDiscounted);
			this.pnlBack.Controls.Add(this.rbBuy1AndGet1Free);
			this.pnlBack.Controls.Add(this.rbBuy2AndGet1Discount);
			this.pnlBack.Controls.Add(this.pnlButtons);
			this.pnlBack.Controls.Add(this.lblTitle);
			this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBack.Name = "pnlBack";
			this.pnlBack.Size = new System.Drawing.Size(760, 500);
			this.pnlBack.TabIndex = 0;
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(16, 56);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(600, 20);
			this.lblInfo.TabIndex = 1;
			this.lblInfo.Text = "Choose the kind of special offer:";
			// 
			// rbBuyDiscounted
			// 
			this.rbBuyDiscounted.Location = new System.Drawing.Point(32, 88);
			this.rbBuyDiscounted.Name = "rbBuyDiscounted";
			this.rbBuyDiscounted.Size = new System.Drawing.Size(500, 24);
			this.rbBuyDiscounted.TabIndex = 2;
			this.rbBuyDiscounted.Text = "Buy a product at a discount";
			this.rbBuyDiscounted.CheckedChanged += new System.EventHandler(this.rbWizardType_CheckedChanged);
			// 
			// rbBuy1AndGet1Free
			// 
			this.rbBuy1AndGet1Free.Location = new System.Drawing.Point(32, 120);
			this.rbBuy1AndGet1Free.Name = "rbBuy1AndGet1Free";
			this.rbBuy1AndGet1Free.Size = new System.Drawing.Size(500, 24);
			this.rbBuy1AndGet1Free.TabIndex = 3;
			this.rbBuy1AndGet1Free.Text = "Buy one product and get another one free";
			this.rbBuy1AndGet1Free.CheckedChanged += new System.EventHandler(this.rbWizardType_CheckedChanged);
			// 
			// rbBuy2AndGet1Discount
			// 
			this.rbBuy2AndGet1Discount.Location = new System.Drawing.Point(32, 152);
			this.rbBuy2AndGet1Discount.Name = "rbBuy2AndGet1Discount";
			this.rbBuy2AndGet1Discount.Size = new System.Drawing.Size(500, 24);
			this.rbBuy2AndGet1Discount.TabIndex = 4;
			this.rbBuy2AndGet1Discount.Text = "Buy one product and get another one at a discount";
			this.rbBuy2AndGet1Discount.CheckedChanged += new System.EventHandler(this.rbWizardType_CheckedChanged);
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(760, 40);
			this.pnlButtons.TabIndex = 5;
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
			// btnNext
			// 
			this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnNext.Location = new System.Drawing.Point(664, 10);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 20);
			this.btnNext.TabIndex = 0;
			this.btnNext.Text = "Next >";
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
			this.lblTitle.Text = "Special Offer Type";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TypeDiscountPage
			// 
			this.Controls.Add(this.pnlBack);
			this.Name = "TypeDiscountPage";
			this.Size = new System.Drawing.Size(760, 500);
			this.pnlBack.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The kind of offer chosen, bound to the wizard's SelectedWizardType.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WizardType SelectedWizardType
		{
			get
			{
				// Buttons are tested in a fixed order and BuyDiscounted is the fallback, so the
				// getter also returns it when no button is checked.
				if (rbBuy1AndGet1Free.Checked)
				{
					return WizardType.Buy1AndGet1Free;
				}
				if (rbBuy2AndGet1Discount.Checked)
				{
					return WizardType.Buy2AndGet1Discount;
				}
				return WizardType.BuyDiscounted;
			}
			set
			{
				// Each button is set to whether it matches, so a known value leaves exactly one
				// checked; a value matching none unchecks all three, and the getter then reads
				// BuyDiscounted.
				rbBuyDiscounted.Checked = value == WizardType.BuyDiscounted;
				rbBuy1AndGet1Free.Checked = value == WizardType.Buy1AndGet1Free;
				rbBuy2AndGet1Discount.Checked = value == WizardType.Buy2AndGet1Discount;
			}
		}

		private void rbWizardType_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires both on the button losing the check and on the one gaining it;
			// only the newly checked one raises the event, so a switch gives one notification.
			if (((RadioButton)sender).Checked && SelectedWizardTypeChanged != null)
			{
				SelectedWizardTypeChanged(this, EventArgs.Empty);
			}
		}
	}
}
