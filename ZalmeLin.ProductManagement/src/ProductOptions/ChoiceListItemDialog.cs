/*
 * The dialog edits one item's name and price. On Done it builds a ChoiceListItem from the current
 * fields and the Id set by the caller, passes it to the delegate given to the constructor, and
 * only then sets DialogResult to OK. If the delegate throws, the result is not set. Cancel closes
 * with DialogResult.Cancel through CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	/// <summary>
	/// Dialog for one item of a choice list option: its name and price. Done checks the item with
	/// the option editor's validation before closing.
	/// </summary>
	public class ChoiceListItemDialog : BaseForm
	{
		/// <summary>
		/// Called with the built item before the dialog accepts it, so it can reject the item by
		/// throwing.
		/// </summary>
		public delegate void ValidateItemDelegate(ChoiceListItem item);

		private System.Windows.Forms.Panel panel1;
		protected Janus.Windows.EditControls.UIButton butSaveItem;
		protected Janus.Windows.EditControls.UIButton butCancel;
		protected System.Windows.Forms.Label lblName;
		protected Janus.Windows.GridEX.EditControls.EditBox txtName;
		protected System.Windows.Forms.Label lblPrice;
		protected Janus.Windows.GridEX.EditControls.NumericEditBox numPrice;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private ValidateItemDelegate validateItem;
		/// <summary>
		/// Has no control; it is carried from the caller into the built item, so an edited item
		/// keeps its id.
		/// </summary>
		private string itemId;

		public ChoiceListItemDialog(ValidateItemDelegate validateItem)
		{
			InitializeComponent();
			this.validateItem = validateItem;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.butSaveItem = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblPrice = new System.Windows.Forms.Label();
			this.numPrice = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.panel1.Controls.Add(this.butSaveItem);
			this.panel1.Controls.Add(this.butCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 88);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(329, 52);
			this.panel1.TabIndex = 4;
			// 
			// butSaveItem
			// 
			this.butSaveItem.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.butSaveItem.Location = new System.Drawing.Point(149, 13);
			this.butSaveItem.Name = "butSaveItem";
			this.butSaveItem.Size = new System.Drawing.Size(80, 26);
			this.butSaveItem.TabIndex = 0;
			this.butSaveItem.Text = "Done";
			this.butSaveItem.Click += new System.EventHandler(this.butSaveItem_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(239, 13);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(80, 26);
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblName.Location = new System.Drawing.Point(16, 20);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(40, 17);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(100, 18);
			this.txtName.MaxLength = 128;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(216, 21);
			this.txtName.TabIndex = 1;
			// 
			// lblPrice
			// 
			this.lblPrice.AutoSize = true;
			this.lblPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPrice.Location = new System.Drawing.Point(16, 52);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(33, 17);
			this.lblPrice.TabIndex = 2;
			this.lblPrice.Text = "Price";
			// 
			// numPrice
			// 
			this.numPrice.Location = new System.Drawing.Point(100, 50);
			this.numPrice.MaxLength = 13;
			this.numPrice.Name = "numPrice";
			this.numPrice.Size = new System.Drawing.Size(120, 21);
			this.numPrice.TabIndex = 3;
			this.numPrice.Value = 0;
			this.numPrice.ValueType = Janus.Windows.GridEX.NumericEditValueType.Currency;
			// 
			// ChoiceListItemDialog
			// 
			this.AcceptButton = this.butSaveItem;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(329, 140);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.numPrice);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ChoiceListItemDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Item";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public override void PrepareViewMode(EnumDialogViewMode viewMode)
		{
			base.PrepareViewMode(viewMode);
			// Any mode other than New is shown as "Edit Item".
			this.Text = viewMode == EnumDialogViewMode.New ? "New Item" : "Edit Item";
		}

		#region Event handlers
		private void butSaveItem_Click(object sender, System.EventArgs e)
		{
			ChoiceListItem item = new ChoiceListItem();
			item.Id = Item_Id;
			item.Name = Item_Name;
			item.Price = Item_Price;
			validateItem(item);
			// Reached only when validateItem returns without throwing.
			DialogResult = DialogResult.OK;
		}
		#endregion

		public string Item_Id
		{
			get { return itemId; }
			set { itemId = value; }
		}

		public string Item_Name
		{
			// Trimmed, so leading and trailing spaces are never returned.
			get { return txtName.Text.Trim(); }
			set { txtName.Text = value; }
		}

		public double Item_Price
		{
			get { return Convert.ToDouble(numPrice.Value); }
			set { numPrice.Value = value; }
		}
	}
}
