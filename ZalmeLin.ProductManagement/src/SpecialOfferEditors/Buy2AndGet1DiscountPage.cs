/*
 * Lays out and wires a page for a buy-some-and-get-some-at-a-discount special offer. Two product
 * trees pick the bought product and the discounted one, numeric boxes hold the two quantities and
 * the discount value, and a combo picks the discount kind. BindControls links each control to a
 * named member through the framework's binding, so the page holds almost no logic of its own.
 * Which bottom button bar is shown follows the NewOrEdit binding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.DB;

using Janus.Windows.GridEX;


namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	public class Buy2AndGet1DiscountPage : UiPart
	{
		#region Controls declaration

		private Panel pnlLfProducts;
		private DualList lfProducts;
		private Panel pnlBtnNew;
		private Janus.Windows.EditControls.UIButton btnCancel1;
		private Janus.Windows.EditControls.UIButton btnPrev;
		private FlowPanel pnlFlow;
		private Panel pnlProducts;
		private Panel pnlBtnEdit;
		private Janus.Windows.EditControls.UIButton btnCancel2;
		private Janus.Windows.EditControls.UIButton btnDone;
		private Label lblAt;
		protected Janus.Windows.EditControls.UIComboBox cmbPriceRule;
		protected Janus.Windows.GridEX.EditControls.IntegerUpDown numQuant1;
		protected Janus.Windows.GridEX.EditControls.NumericEditBox numDiscountVal;
		protected Janus.Windows.GridEX.EditControls.IntegerUpDown numQuant2;
		private Label lblInfo;
		private Label lblTitle;
		private PriceInfoPanel ebrInfo;
		private Label label1;
		private Label lblAndGe;
		private Label lblAndGet;
		private Label lblBuy;
		protected Janus.Windows.GridEX.EditControls.EditBox lblOffered;
		protected Janus.Windows.GridEX.EditControls.EditBox lblDiscount;
		private Label label2;
		private Label lblPerOrCur;
		private Janus.Windows.EditControls.UIButton btnFinish;
		
		#endregion
		/// <summary>
		/// Each tree gets its own formatter instance, and both render with CategoryProductRender.
		/// One tree's list binding and selected-node binding share the same instance.
		/// </summary>
		private IItemsCollectionFormatter formatter1 = new
			ObjectToTreeNodeItemFormatter(new CategoryProductRender(), true);
		private IItemsCollectionFormatter formatter2 = new
			ObjectToTreeNodeItemFormatter(new CategoryProductRender(), true);
		public Buy2AndGet1DiscountPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// set tag values for combo
			cmbPriceRule.Items[0].Value = DiscountType.Percent;
			// Replaces the designer's raw values 2 and 3 with DiscountType values, so
			// SelectedValue bound to BuyDiscountedType yields the enum. This relies on item 0
			// being percent discount and item 1 being fixed price, in the order
			// InitializeComponent adds them.
			cmbPriceRule.Items[1].Value = DiscountType.FlatValue;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
			this.pnlFlow = new ZalmeLin.Framework.EditFlow.FlowPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.lblDiscount = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblOffered = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblAndGet = new System.Windows.Forms.Label();
			this.lblBuy = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblPerOrCur = new System.Windows.Forms.Label();
			this.lblAt = new System.Windows.Forms.Label();
			this.lblAndGe = new System.Windows.Forms.Label();
			this.cmbPriceRule = new Janus.Windows.EditControls.UIComboBox();
			this.numQuant1 = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			this.numDiscountVal = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.numQuant2 = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			this.pnlLfProducts = new System.Windows.Forms.Panel();
			this.lfProducts = new ZalmeLin.ProductManagement.SpecialOfferEditors.DualList();
			this.ebrInfo = new ZalmeLin.ProductManagement.SpecialOfferEditors.PriceInfoPanel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pnlProducts = new System.Windows.Forms.Panel();
			this.pnlBtnNew = new System.Windows.Forms.Panel();
			this.btnCancel1 = new Janus.Windows.EditControls.UIButton();
			this.btnPrev = new Janus.Windows.EditControls.UIButton();
			this.btnFinish = new Janus.Windows.EditControls.UIButton();
			this.pnlBtnEdit = new System.Windows.Forms.Panel();
			this.btnCancel2 = new Janus.Windows.EditControls.UIButton();
			this.btnDone = new Janus.Windows.EditControls.UIButton();
			this.lblInfo = new System.Windows.Forms.Label();
			this.pnlFlow.SuspendLayout();
			this.pnlLfProducts.SuspendLayout();
			this.pnlProducts.SuspendLayout();
			this.pnlBtnNew.SuspendLayout();
			this.pnlBtnEdit.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlFlow
			// 
			this.pnlFlow.BackColor = System.Drawing.Color.White;
			this.pnlFlow.Controls.Add(this.label2);
			this.pnlFlow.Controls.Add(this.lblDiscount);
			this.pnlFlow.Controls.Add(this.lblOffered);
			this.pnlFlow.Controls.Add(this.lblAndGet);
			this.pnlFlow.Controls.Add(this.lblBuy);
			this.pnlFlow.Controls.Add(this.label1);
			this.pnlFlow.Controls.Add(this.lblPerOrCur);
			this.pnlFlow.Controls.Add(this.lblAt);
			this.pnlFlow.Controls.Add(this.lblAndGe);
			this.pnlFlow.Controls.Add(this.cmbPriceRule);
			this.pnlFlow.Controls.Add(this.numQuant1);
			this.pnlFlow.Controls.Add(this.numDiscountVal);
			this.pnlFlow.Controls.Add(this.numQuant2);
			this.pnlFlow.Ctrs = new System.Windows.Forms.Control[0];
			this.pnlFlow.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFlow.Location = new System.Drawing.Point(0, 59);
			this.pnlFlow.Name = "pnlFlow";
			this.pnlFlow.Size = new System.Drawing.Size(744, 128);
			this.pnlFlow.TabIndex = 0;
			this.pnlFlow.Tag = "2";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label2.Location = new System.Drawing.Point(360, 74);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(14, 17);
			this.label2.TabIndex = 15;
			this.label2.Text = "at";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblDiscount
			// 
			this.lblDiscount.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.lblDiscount.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.lblDiscount.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.lblDiscount.ButtonFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblDiscount.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ButtonsOnly;
			this.lblDiscount.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.lblDiscount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblDiscount.Location = new System.Drawing.Point(120, 74);
			this.lblDiscount.MaxLength = 50;
			this.lblDiscount.Name = "lblDiscount";
			this.lblDiscount.ReadOnly = true;
			this.lblDiscount.Size = new System.Drawing.Size(229, 21);
			this.lblDiscount.TabIndex = 14;
			this.lblDiscount.Text = "Please select product";
			this.lblDiscount.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblOffered
			// 
			this.lblOffered.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.lblOffered.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.lblOffered.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.lblOffered.ButtonFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblOffered.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ButtonsOnly;
			this.lblOffered.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.lblOffered.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblOffered.Location = new System.Drawing.Point(120, 39);
			this.lblOffered.MaxLength = 50;
			this.lblOffered.Name = "lblOffered";
			this.lblOffered.ReadOnly = true;
			this.lblOffered.Size = new System.Drawing.Size(229, 21);
			this.lblOffered.TabIndex = 13;
			this.lblOffered.Text = "Please select product";
			this.lblOffered.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblAndGet
			// 
			this.lblAndGet.AutoSize = true;
			this.lblAndGet.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblAndGet.Location = new System.Drawing.Point(11, 74);
			this.lblAndGet.Name = "lblAndGet";
			this.lblAndGet.Size = new System.Drawing.Size(21, 17);
			this.lblAndGet.TabIndex = 12;
			this.lblAndGet.Text = "Get";
			this.lblAndGet.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblBuy
			// 
			this.lblBuy.AutoSize = true;
			this.lblBuy.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblBuy.Location = new System.Drawing.Point(11, 40);
			this.lblBuy.Name = "lblBuy";
			this.lblBuy.Size = new System.Drawing.Size(26, 17);
			this.lblBuy.TabIndex = 11;
			this.lblBuy.Text = "Buy ";
			this.lblBuy.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(688, 17);
			this.label1.TabIndex = 10;
			this.label1.Text = "Please enter products quantities and select discount type:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblPerOrCur
			// 
			this.lblPerOrCur.AutoSize = true;
			this.lblPerOrCur.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblPerOrCur.Location = new System.Drawing.Point(680, 40);
			this.lblPerOrCur.Name = "lblPerOrCur";
			this.lblPerOrCur.Size = new System.Drawing.Size(15, 17);
			this.lblPerOrCur.TabIndex = 9;
			this.lblPerOrCur.Text = "%";
			this.lblPerOrCur.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblPerOrCur.Visible = false;
			// 
			// lblAt
			// 
			this.lblAt.AutoSize = true;
			this.lblAt.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblAt.Location = new System.Drawing.Point(280, 40);
			this.lblAt.Name = "lblAt";
			this.lblAt.Size = new System.Drawing.Size(14, 17);
			this.lblAt.TabIndex = 4;
			this.lblAt.Text = "at";
			this.lblAt.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblAndGe
			// 
			this.lblAndGe.AutoSize = true;
			this.lblAndGe.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblAndGe.Location = new System.Drawing.Point(208, 40);
			this.lblAndGe.Name = "lblAndGe";
			this.lblAndGe.Size = new System.Drawing.Size(42, 17);
			this.lblAndGe.TabIndex = 3;
			this.lblAndGe.Text = "and get";
			this.lblAndGe.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cmbPriceRule
			// 
			this.cmbPriceRule.AutoSize = false;
			this.cmbPriceRule.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbPriceRule.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbPriceRule.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			uiComboBoxItem1.FormatStyle.Alpha = 0;
			uiComboBoxItem1.Text = "percent discount";
			uiComboBoxItem1.Value = 2;
			uiComboBoxItem2.FormatStyle.Alpha = 0;
			uiComboBoxItem2.Text = "fixed price";
			uiComboBoxItem2.Value = 3;
			this.cmbPriceRule.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
																								 uiComboBoxItem1,
																								 uiComboBoxItem2});
			this.cmbPriceRule.Location = new System.Drawing.Point(472, 75);
			this.cmbPriceRule.Name = "cmbPriceRule";
			this.cmbPriceRule.Size = new System.Drawing.Size(144, 17);
			this.cmbPriceRule.TabIndex = 7;
			this.cmbPriceRule.UseThemes = false;
			// 
			// numQuant1
			// 
			this.numQuant1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numQuant1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numQuant1.AutoSize = false;
			this.numQuant1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numQuant1.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numQuant1.Location = new System.Drawing.Point(48, 40);
			this.numQuant1.Maximum = 999999999;
			this.numQuant1.MaxLength = 9;
			this.numQuant1.Minimum = 1;
			this.numQuant1.Name = "numQuant1";
			this.numQuant1.Size = new System.Drawing.Size(56, 17);
			this.numQuant1.TabIndex = 1;
			this.numQuant1.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.numQuant1.Value = 1;
			// 
			// numDiscountVal
			// 
			this.numDiscountVal.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numDiscountVal.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numDiscountVal.AutoSize = false;
			this.numDiscountVal.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numDiscountVal.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numDiscountVal.Location = new System.Drawing.Point(400, 75);
			this.numDiscountVal.MaxLength = 13;
			this.numDiscountVal.Name = "numDiscountVal";
			this.numDiscountVal.Size = new System.Drawing.Size(56, 17);
			this.numDiscountVal.TabIndex = 6;
			this.numDiscountVal.Text = "0.00";
			this.numDiscountVal.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.numDiscountVal.Value = new System.Decimal(new int[] {
																		 0,
																		 0,
																		 0,
																		 0});
			// 
			// numQuant2
			// 
			this.numQuant2.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numQuant2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numQuant2.AutoSize = false;
			this.numQuant2.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numQuant2.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numQuant2.Location = new System.Drawing.Point(48, 75);
			this.numQuant2.Maximum = 999999999;
			this.numQuant2.MaxLength = 9;
			this.numQuant2.Minimum = 1;
			this.numQuant2.Name = "numQuant2";
			this.numQuant2.Size = new System.Drawing.Size(56, 17);
			this.numQuant2.TabIndex = 5;
			this.numQuant2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.numQuant2.Value = 1;
			// 
			// pnlLfProducts
			// 
			this.pnlLfProducts.Controls.Add(this.lfProducts);
			this.pnlLfProducts.Controls.Add(this.pnlFlow);
			this.pnlLfProducts.Controls.Add(this.ebrInfo);
			this.pnlLfProducts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLfProducts.DockPadding.Bottom = 15;
			this.pnlLfProducts.Location = new System.Drawing.Point(0, 0);
			this.pnlLfProducts.Name = "pnlLfProducts";
			this.pnlLfProducts.Size = new System.Drawing.Size(744, 274);
			this.pnlLfProducts.TabIndex = 11;
			// 
			// lfProducts
			// 
			this.lfProducts.BackColor = System.Drawing.Color.White;
			this.lfProducts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lfProducts.DockPadding.All = 10;
			this.lfProducts.LeftCaption = " Product";
			this.lfProducts.Location = new System.Drawing.Point(0, 0);
			this.lfProducts.Name = "lfProducts";
			this.lfProducts.RightCaption = " Discounted Product";
			this.lfProducts.Size = new System.Drawing.Size(744, 59);
			this.lfProducts.TabIndex = 0;
			// 
			// ebrInfo
			// 
			this.ebrInfo.Caption = "Discounted Product Price";
			this.ebrInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ebrInfo.Location = new System.Drawing.Point(0, 187);
			this.ebrInfo.Name = "ebrInfo";
			this.ebrInfo.NewPrice = 0;
			this.ebrInfo.OriginalPrice = 0;
			this.ebrInfo.Size = new System.Drawing.Size(744, 72);
			this.ebrInfo.TabIndex = 1;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(744, 30);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = " Buy 1 and get 1 at discounted price";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlProducts
			// 
			this.pnlProducts.Controls.Add(this.pnlLfProducts);
			this.pnlProducts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProducts.Location = new System.Drawing.Point(0, 54);
			this.pnlProducts.Name = "pnlProducts";
			this.pnlProducts.Size = new System.Drawing.Size(744, 274);
			this.pnlProducts.TabIndex = 1;
			// 
			// pnlBtnNew
			// 
			this.pnlBtnNew.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlBtnNew.Controls.Add(this.btnCancel1);
			this.pnlBtnNew.Controls.Add(this.btnPrev);
			this.pnlBtnNew.Controls.Add(this.btnFinish);
			this.pnlBtnNew.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBtnNew.Location = new System.Drawing.Point(0, 368);
			this.pnlBtnNew.Name = "pnlBtnNew";
			this.pnlBtnNew.Size = new System.Drawing.Size(744, 40);
			this.pnlBtnNew.TabIndex = 2;
			// 
			// btnCancel1
			// 
			this.btnCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel1.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCancel1.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnCancel1.Location = new System.Drawing.Point(656, 10);
			this.btnCancel1.Name = "btnCancel1";
			this.btnCancel1.Size = new System.Drawing.Size(80, 20);
			this.btnCancel1.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel1.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel1.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCancel1.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel1.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel1.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCancel1.TabIndex = 2;
			this.btnCancel1.Text = "Cancel";
			this.btnCancel1.UseThemes = false;
			// 
			// btnPrev
			// 
			this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrev.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnPrev.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnPrev.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnPrev.Location = new System.Drawing.Point(400, 10);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(80, 20);
			this.btnPrev.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnPrev.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnPrev.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnPrev.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnPrev.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnPrev.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnPrev.TabIndex = 0;
			this.btnPrev.Text = "< Previous";
			this.btnPrev.UseThemes = false;
			// 
			// btnFinish
			// 
			this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFinish.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnFinish.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnFinish.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnFinish.Location = new System.Drawing.Point(488, 10);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(144, 20);
			this.btnFinish.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnFinish.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnFinish.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnFinish.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnFinish.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnFinish.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnFinish.TabIndex = 1;
			this.btnFinish.Text = "Create Special Offer";
			this.btnFinish.UseThemes = false;
			// 
			// pnlBtnEdit
			// 
			this.pnlBtnEdit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlBtnEdit.Controls.Add(this.btnCancel2);
			this.pnlBtnEdit.Controls.Add(this.btnDone);
			this.pnlBtnEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBtnEdit.Location = new System.Drawing.Point(0, 328);
			this.pnlBtnEdit.Name = "pnlBtnEdit";
			this.pnlBtnEdit.Size = new System.Drawing.Size(744, 40);
			this.pnlBtnEdit.TabIndex = 1;
			this.pnlBtnEdit.Visible = false;
			// 
			// btnCancel2
			// 
			this.btnCancel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel2.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCancel2.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnCancel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnCancel2.Location = new System.Drawing.Point(656, 10);
			this.btnCancel2.Name = "btnCancel2";
			this.btnCancel2.Size = new System.Drawing.Size(80, 20);
			this.btnCancel2.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel2.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel2.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCancel2.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel2.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel2.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCancel2.TabIndex = 1;
			this.btnCancel2.Text = "Cancel";
			this.btnCancel2.UseThemes = false;
			// 
			// btnDone
			// 
			this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDone.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnDone.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnDone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnDone.Location = new System.Drawing.Point(552, 10);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(80, 20);
			this.btnDone.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnDone.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnDone.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnDone.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnDone.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnDone.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnDone.TabIndex = 0;
			this.btnDone.Text = "Done";
			this.btnDone.UseThemes = false;
			// 
			// lblInfo
			// 
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblInfo.Location = new System.Drawing.Point(0, 30);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(744, 24);
			this.lblInfo.TabIndex = 2;
			this.lblInfo.Text = "  Select product and discounted product below:";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// Buy2AndGet1DiscountPage
			// 
			this.Controls.Add(this.pnlProducts);
			this.Controls.Add(this.pnlBtnEdit);
			this.Controls.Add(this.pnlBtnNew);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblTitle);
			this.Name = "Buy2AndGet1DiscountPage";
			this.Size = new System.Drawing.Size(744, 408);
			this.Load += new System.EventHandler(this._Buy1AndGet1FreePage_Load);
			this.pnlFlow.ResumeLayout(false);
			this.pnlLfProducts.ResumeLayout(false);
			this.pnlProducts.ResumeLayout(false);
			this.pnlBtnNew.ResumeLayout(false);
			this.pnlBtnEdit.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Overrides
		protected override void BindControls()
		{
			// Finished and Exit are each reached from both button bars, so create and edit modes
			// end through the same members.
			this.BindMember(btnPrev, "Click", "PrevStep");
			this.BindMember(btnFinish, "Click", "Finished");
			this.BindMember(btnDone, "Click", "Finished");
			this.BindMember(btnCancel1, "Click", "Exit");
			this.BindMember(btnCancel2, "Click", "Exit");

			// Both trees list the same Categories. The left selection goes to SelectedOffered1 and
			// the right one to SelectedOffered2.
			base.BindListProperty(lfProducts.LeftTree,"Nodes","Categories", formatter1);
			base.BindProperty(lfProducts.LeftTree,"SelectedNode","SelectedOffered1",formatter1);
			
			base.BindListProperty(lfProducts.RightTree,"Nodes","Categories", formatter2);
			base.BindProperty(lfProducts.RightTree,"SelectedNode","SelectedOffered2",formatter2);

			// Binding the page's own NewOrEdit to IsCreateNew is what chooses the button bar,
			// through the setter below.
			this.BindMember(this, "NewOrEdit", "IsCreateNew");
			this.BindMember(numQuant1, "Value", "Offered1Count");
			this.BindMember(numQuant2, "Value", "Offered2Count");
			this.BindMember(lblOffered, "Text", "OfferedProduct1Name");
			this.BindMember(lblDiscount, "Text", "OfferedProduct2Name");
			this.BindMember(ebrInfo, "OriginalPrice", "Offered2OriginalPrice");
			this.BindMember(ebrInfo, "NewPrice", "Offered2NewPrice");

			this.BindMember(cmbPriceRule, "SelectedValue", "BuyDiscountedType");
			this.BindMember(numDiscountVal, "Value", "Product2DiscountValue");
			// lblPerOrCur shows the unit for numDiscountVal, but the designer leaves it hidden.
			this.BindMember(lblPerOrCur, "Text", "CurrencyOrPercent");
		}
		#endregion

		#region Event handlers
		private void _Buy1AndGet1FreePage_Load(object sender, System.EventArgs e)
		{
			
		}

		#endregion

		#region Properties
		public bool NewOrEdit
		{
			get
			{
				return true;
			}
			// True shows the create bar (Previous, Create Special Offer, Cancel), and false shows
			// the edit bar (Done, Cancel). Exactly one bar is visible after any set.
			set
			{

				pnlBtnNew.Visible = value;
				pnlBtnEdit.Visible = !value;
			}
		}

		#endregion

		
	}
}
