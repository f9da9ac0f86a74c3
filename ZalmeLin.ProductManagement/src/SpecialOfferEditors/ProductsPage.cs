/*
 * Defines a wizard page for a discounted-price offer: the user picks a product from a category
 * tree, then enters a cost and a discount type. BindControls links each control, through the base
 * class helpers, to a named member: the tree's nodes and selection, the product name, the cost,
 * the discount type, and each button's Click. Two bottom button bars exist: pnlNew appears when
 * IsCreateNew is true, and pnlEdit otherwise.
 */
namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ZalmeLin.Framework.Binding;
	using ZalmeLin.Framework.Binding.ControlsRender;
	using ZalmeLin.Framework.Binding.PropertyTypeBridge;
	using ZalmeLin.Framework.Components;
	using ZalmeLin.Framework.EditFlow;
	using Janus.Windows.GridEX.EditControls;

	public class ProductsPage : ZalmeLin.Framework.EditFlow.UiPart
	{
		private Container components = null;
		protected ZalmeLin.Framework.Components.TreeViewEx tvProduct;
		protected System.Windows.Forms.ColumnHeader chLeftColumn;
		private System.Windows.Forms.Label lblTitle;
		private PanelEx pnlBack;
		private Panel pnlBorderLeft;
		private Panel pnlLv;

		private Label lblInfo;
		private Panel pnlLists;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnPrev;
		private System.Windows.Forms.ImageList ilProductTree;
		
		protected Janus.Windows.GridEX.EditControls.EditBox txtPrName;
		private System.Windows.Forms.Label lblBuyA;
		private System.Windows.Forms.Label lblInfo2;
		private System.Windows.Forms.Panel panel1;
		protected NumericEditEx numCost;
		protected Janus.Windows.EditControls.UIComboBox cmbPriceRule;
		private Janus.Windows.EditControls.UIButton btnFinish;
		private Label lblAt;
        private Panel pnlNew;
        private Panel pnlEdit;
        private Janus.Windows.EditControls.UIButton btnDone;
        private Janus.Windows.EditControls.UIButton btnCancel2;
        private Label lblHeader;
		public event EventHandler SelectedNodeChanged;
		public event EventHandler BuyCostChanged;

		/// <summary>
		/// Shared by the Nodes and SelectedNode bindings, so tree nodes and the selected item are
		/// converted the same way.
		/// </summary>
		private IItemsCollectionFormatter formatter = new ObjectToTreeNodeItemFormatter(new CategoryProductRender(), true);
		public ProductsPage()
		{
			InitializeComponent();

			// Overrides the designer's false; this must follow InitializeComponent, which would
			// reset it.
			tvProduct.LazyReading = true;			
			// Replaces the designer-set item values with DiscountType members, so the
			// SelectedValue bound to BuyDiscountedType holds the enum. This needs the two items
			// that InitializeComponent created.
			this.cmbPriceRule.Items[0].Value = DiscountType.Percent;
            this.cmbPriceRule.Items[1].Value = DiscountType.FlatValue;

		}

		protected override void BindControls()
		{
			this.BindListProperty(tvProduct, "Nodes", "Categories", formatter);
			this.BindProperty(tvProduct, "SelectedNode", "SelectedDiscountProduct", formatter);
			this.BindMember(txtPrName, "Text", "SelectedProductName");
			this.BindMember(btnCancel, "Click", "Exit");
			this.BindMember(this.btnCancel2, "Click", "Exit");


			//pnlNew

			this.BindMember(this.pnlNew, "Visible", "IsCreateNew");
            // Set once at binding time as the opposite of pnlNew, so only one bar shows.
            this.pnlEdit.Visible = !this.pnlNew.Visible;

			this.BindMember(btnPrev, "Click", "PrevStep");

			this.BindMember(numCost, "Value", "BuyCost");
			this.BindMember(cmbPriceRule, "SelectedValue", "BuyDiscountedType");
			this.BindMember(btnFinish, "Click", "Finished");
			this.BindMember(this.btnDone, "Click", "Finish");
		}
		
		protected override void Dispose( bool disposing )
		{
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductsPage));
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
			this.pnlBack = new ZalmeLin.Framework.Components.PanelEx();
			this.pnlEdit = new System.Windows.Forms.Panel();
			this.btnCancel2 = new Janus.Windows.EditControls.UIButton();
			this.btnDone = new Janus.Windows.EditControls.UIButton();
			this.cmbPriceRule = new Janus.Windows.EditControls.UIComboBox();
			this.numCost = new NumericEditEx();
			this.lblAt = new System.Windows.Forms.Label();
			this.txtPrName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblBuyA = new System.Windows.Forms.Label();
			this.lblInfo2 = new System.Windows.Forms.Label();
			this.pnlLists = new System.Windows.Forms.Panel();
			this.pnlLv = new System.Windows.Forms.Panel();
			this.pnlBorderLeft = new System.Windows.Forms.Panel();
			this.tvProduct = new ZalmeLin.Framework.Components.TreeViewEx();
			this.ilProductTree = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.pnlNew = new System.Windows.Forms.Panel();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.btnFinish = new Janus.Windows.EditControls.UIButton();
			this.btnPrev = new Janus.Windows.EditControls.UIButton();
			this.lblTitle = new System.Windows.Forms.Label();
			this.chLeftColumn = new System.Windows.Forms.ColumnHeader();
			this.pnlBack.SuspendLayout();
			this.pnlEdit.SuspendLayout();
			this.pnlLists.SuspendLayout();
			this.pnlLv.SuspendLayout();
			this.pnlBorderLeft.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlNew.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBack
			// 
			this.pnlBack.BackColor = System.Drawing.Color.White;
			this.pnlBack.BackgroundImageLayout = ZalmeLin.Framework.Components.BackgroundImageLayout.Stretch;
			this.pnlBack.Controls.Add(this.pnlEdit);
			this.pnlBack.Controls.Add(this.cmbPriceRule);
			this.pnlBack.Controls.Add(this.numCost);
			this.pnlBack.Controls.Add(this.lblAt);
			this.pnlBack.Controls.Add(this.txtPrName);
			this.pnlBack.Controls.Add(this.lblBuyA);
			this.pnlBack.Controls.Add(this.lblInfo2);
			this.pnlBack.Controls.Add(this.pnlLists);
			this.pnlBack.Controls.Add(this.panel1);
			this.pnlBack.Controls.Add(this.lblInfo);
			this.pnlBack.Controls.Add(this.pnlNew);
			this.pnlBack.Controls.Add(this.lblTitle);
			this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBack.ImageLocation = new System.Drawing.Point(0, 0);
			this.pnlBack.ImageTruncationSize = new System.Drawing.Size(0, 0);
			this.pnlBack.Location = new System.Drawing.Point(0, 0);
			this.pnlBack.Name = "pnlBack";
			this.pnlBack.Size = new System.Drawing.Size(776, 592);
			this.pnlBack.TabIndex = 2;
			// 
			// pnlEdit
			// 
			this.pnlEdit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlEdit.Controls.Add(this.btnCancel2);
			this.pnlEdit.Controls.Add(this.btnDone);
			this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlEdit.Location = new System.Drawing.Point(0, 512);
			this.pnlEdit.Name = "pnlEdit";
			this.pnlEdit.Size = new System.Drawing.Size(776, 40);
			this.pnlEdit.TabIndex = 11;
			this.pnlEdit.Visible = false;
			// 
			// btnCancel2
			// 
			this.btnCancel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel2.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCancel2.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnCancel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnCancel2.Location = new System.Drawing.Point(688, 10);
			this.btnCancel2.Name = "btnCancel2";
			this.btnCancel2.Size = new System.Drawing.Size(80, 20);
			this.btnCancel2.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel2.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel2.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCancel2.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel2.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel2.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCancel2.TabIndex = 2;
			this.btnCancel2.Text = "Cancel";
			this.btnCancel2.UseThemes = false;
			// 
			// btnDone
			// 
			this.btnDone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnDone.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnDone.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnDone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnDone.Location = new System.Drawing.Point(584, 10);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(80, 20);
			this.btnDone.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnDone.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnDone.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnDone.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnDone.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnDone.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnDone.TabIndex = 1;
			this.btnDone.Text = "Done";
			this.btnDone.UseThemes = false;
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
			this.cmbPriceRule.Location = new System.Drawing.Point(393, 432);
			this.cmbPriceRule.Name = "cmbPriceRule";
			this.cmbPriceRule.Size = new System.Drawing.Size(144, 17);
			this.cmbPriceRule.TabIndex = 10;
			this.cmbPriceRule.UseThemes = false;
			this.cmbPriceRule.SelectedValueChanged += new EventHandler(cmbPriceRule_SelectedValueChanged);
			// 
			// numCost
			// 
			this.numCost.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numCost.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numCost.AutoSize = false;
			this.numCost.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numCost.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numCost.Location = new System.Drawing.Point(309, 431);
			this.numCost.MaxLength = 2147483647;
			this.numCost.Name = "numCost";
			this.numCost.NumericEditType = NumericEditType.Decimal;
			this.numCost.Size = new System.Drawing.Size(72, 17);
			this.numCost.TabIndex = 9;
			this.numCost.Text = "0.00";
			this.numCost.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.numCost.Value = new System.Decimal(new System.Int32[] {
																		   0,
																		   0,
																		   0,
																		   0});
			// 
			// lblAt
			// 
			this.lblAt.AutoSize = true;
			this.lblAt.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblAt.Location = new System.Drawing.Point(284, 431);
			this.lblAt.Name = "lblAt";
			this.lblAt.Size = new System.Drawing.Size(14, 17);
			this.lblAt.TabIndex = 8;
			this.lblAt.Text = "at";
			this.lblAt.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// txtPrName
			// 
			this.txtPrName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtPrName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtPrName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtPrName.ButtonFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtPrName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ComboBox;
			this.txtPrName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtPrName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtPrName.Location = new System.Drawing.Point(39, 430);
			this.txtPrName.MaxLength = 50;
			this.txtPrName.Name = "txtPrName";
			this.txtPrName.ReadOnly = true;
			this.txtPrName.Size = new System.Drawing.Size(229, 21);
			this.txtPrName.TabIndex = 7;
			this.txtPrName.Text = "Please select product";
			this.txtPrName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblBuyA
			// 
			this.lblBuyA.AutoSize = true;
			this.lblBuyA.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblBuyA.Location = new System.Drawing.Point(9, 432);
			this.lblBuyA.Name = "lblBuyA";
			this.lblBuyA.Size = new System.Drawing.Size(23, 17);
			this.lblBuyA.TabIndex = 6;
			this.lblBuyA.Text = "Buy";
			this.lblBuyA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblInfo2
			// 
			this.lblInfo2.Location = new System.Drawing.Point(9, 406);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.Size = new System.Drawing.Size(743, 15);
			this.lblInfo2.TabIndex = 5;
			this.lblInfo2.Text = "Please select discount type";
			this.lblInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlLists
			// 
			this.pnlLists.Controls.Add(this.pnlLv);
			this.pnlLists.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlLists.DockPadding.Bottom = 10;
			this.pnlLists.DockPadding.Left = 10;
			this.pnlLists.DockPadding.Right = 10;
			this.pnlLists.DockPadding.Top = 1;
			this.pnlLists.Location = new System.Drawing.Point(0, 82);
			this.pnlLists.Name = "pnlLists";
			this.pnlLists.Size = new System.Drawing.Size(776, 326);
			this.pnlLists.TabIndex = 3;
			// 
			// pnlLv
			// 
			this.pnlLv.Controls.Add(this.pnlBorderLeft);
			this.pnlLv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLv.Location = new System.Drawing.Point(10, 1);
			this.pnlLv.Name = "pnlLv";
			this.pnlLv.Size = new System.Drawing.Size(756, 315);
			this.pnlLv.TabIndex = 16;
			// 
			// pnlBorderLeft
			// 
			this.pnlBorderLeft.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.pnlBorderLeft.Controls.Add(this.tvProduct);
			this.pnlBorderLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBorderLeft.DockPadding.All = 1;
			this.pnlBorderLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlBorderLeft.Name = "pnlBorderLeft";
			this.pnlBorderLeft.Size = new System.Drawing.Size(756, 315);
			this.pnlBorderLeft.TabIndex = 14;
			// 
			// tvProduct
			// 
			this.tvProduct.AutoStartDrag = false;
			this.tvProduct.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvProduct.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvProduct.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tvProduct.FullRowSelect = true;
			this.tvProduct.HideSelection = false;
			this.tvProduct.ImageList = this.ilProductTree;
			this.tvProduct.LazyReading = false;
			this.tvProduct.Location = new System.Drawing.Point(1, 1);
			this.tvProduct.Name = "tvProduct";
			this.tvProduct.Size = new System.Drawing.Size(754, 313);
			this.tvProduct.TabIndex = 0;
			this.tvProduct.SizeChanged += new EventHandler(tvProduct_SizeChanged);
			// 
			// ilProductTree
			// 
			this.ilProductTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilProductTree.ImageSize = new System.Drawing.Size(16, 16);
			this.ilProductTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilProductTree.ImageStream")));
			this.ilProductTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblHeader);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 62);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(776, 20);
			this.panel1.TabIndex = 2;
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblHeader.Location = new System.Drawing.Point(10, 1);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(757, 23);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "Product";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblInfo
			// 
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblInfo.Location = new System.Drawing.Point(0, 30);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(776, 32);
			this.lblInfo.TabIndex = 1;
			this.lblInfo.Text = "  Please select the product below:";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlNew
			// 
			this.pnlNew.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlNew.Controls.Add(this.btnCancel);
			this.pnlNew.Controls.Add(this.btnFinish);
			this.pnlNew.Controls.Add(this.btnPrev);
			this.pnlNew.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlNew.Location = new System.Drawing.Point(0, 552);
			this.pnlNew.Name = "pnlNew";
			this.pnlNew.Size = new System.Drawing.Size(776, 40);
			this.pnlNew.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnCancel.Location = new System.Drawing.Point(688, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 20);
			this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseThemes = false;
			// 
			// btnFinish
			// 
			this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnFinish.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnFinish.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnFinish.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnFinish.Location = new System.Drawing.Point(520, 10);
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
			// btnPrev
			// 
			this.btnPrev.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnPrev.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnPrev.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnPrev.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnPrev.Location = new System.Drawing.Point(432, 10);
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
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(776, 30);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Buy product at discounted price";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chLeftColumn
			// 
			this.chLeftColumn.Text = "Column";
			this.chLeftColumn.Width = 144;
			// 
			// ProductsPage
			// 
			this.Controls.Add(this.pnlBack);
			this.Name = "ProductsPage";
			this.Size = new System.Drawing.Size(776, 592);
			this.pnlBack.ResumeLayout(false);
			this.pnlEdit.ResumeLayout(false);
			this.pnlLists.ResumeLayout(false);
			this.pnlLv.ResumeLayout(false);
			this.pnlBorderLeft.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlNew.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected virtual void OnSelectedNodeChanged()
		{
			if(this.SelectedNodeChanged != null)
				SelectedNodeChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// A change of discount type is reported through BuyCostChanged.
		/// </summary>
		private void cmbPriceRule_SelectedValueChanged(object sender, EventArgs e)
		{
			if(this.BuyCostChanged != null)
				BuyCostChanged(this,EventArgs.Empty);
		}

		private void tvProduct_SizeChanged(object sender, EventArgs e)
		{
			// The header is two pixels wider than the tree, matching pnlBorderLeft's one-pixel
			// padding on each side; for example, a 754-wide tree gives a 756-wide header.
			this.lblHeader.Size = new Size(this.tvProduct.Width + 2 , this.lblHeader.Height);
		}

        
	}
}
