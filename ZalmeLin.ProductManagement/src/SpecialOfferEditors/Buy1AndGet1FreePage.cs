/*
 * Builds a special-offer editor page with two product trees, quantity spinners, read-only
 * product-name boxes and two alternative button bars. InitializeComponent lays out the controls.
 * BindControls links buttons to named actions and links controls to named properties through the
 * inherited binding methods. NewOrEdit, bound to IsCreateNew, decides which button bar is visible.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.EditControls;

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

#endregion

namespace ZalmeLin.ProductManagement.SpecialOfferEditors 
{
	
	public class Buy1AndGet1FreePage : UiPart
	{
		private Panel pnlLfProducts;
		private DualList lfProducts;
		private PriceInfoPanel ebrInfoC;
		private Panel pnlBtnNew;
		private UIButton btnCancel1;
		private UIButton btnPrev;

		private FlowPanel pnlFlow;
		private System.Windows.Forms.Label lblAndGet;
		private System.Windows.Forms.Label lblFree;
		private System.Windows.Forms.Label lblBuy;
		protected IntegerUpDown numQuant1;
		protected IntegerUpDown numQuant2;
		private System.Windows.Forms.Panel pnlProducts;
		private System.Windows.Forms.Panel pnlBtnEdit;
		private UIButton btnCancel2;
		private UIButton btnDone;
		private UIButton btnFinish;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label label1;
		protected Janus.Windows.GridEX.EditControls.EditBox lblOffered;
		protected Janus.Windows.GridEX.EditControls.EditBox lblDiscount;
		/// <summary>
		/// Each tree has its own formatter, and that same formatter is used both to fill the tree's
		/// Nodes and to convert its SelectedNode.
		/// </summary>
		private IItemsCollectionFormatter formatter1 = new ObjectToTreeNodeItemFormatter( new CategoryProductRender(), true );
		private IItemsCollectionFormatter formatter2 = new ObjectToTreeNodeItemFormatter( new CategoryProductRender(), true );
		
		public Buy1AndGet1FreePage()
		{
			InitializeComponent();
		}
		
		#region Designer

		private void InitializeComponent()
		{
			this.pnlFlow = new FlowPanel();
			this.lblDiscount = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblOffered = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblAndGet = new System.Windows.Forms.Label();
			this.lblFree = new System.Windows.Forms.Label();
			this.lblBuy = new System.Windows.Forms.Label();
			this.numQuant1 = new IntegerUpDown();
			this.numQuant2 = new IntegerUpDown();
			this.pnlLfProducts = new System.Windows.Forms.Panel();
			this.lfProducts = new ZalmeLin.ProductManagement.SpecialOfferEditors.DualList();
			this.ebrInfoC = new ZalmeLin.ProductManagement.SpecialOfferEditors.PriceInfoPanel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.pnlProducts = new System.Windows.Forms.Panel();
			this.pnlBtnNew = new System.Windows.Forms.Panel();
			this.btnCancel1 = new Janus.Windows.EditControls.UIButton();
			this.btnPrev = new Janus.Windows.EditControls.UIButton();
			this.btnFinish = new Janus.Windows.EditControls.UIButton();
			this.pnlBtnEdit = new System.Windows.Forms.Panel();
			this.btnCancel2 = new Janus.Windows.EditControls.UIButton();
			this.btnDone = new Janus.Windows.EditControls.UIButton();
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
			this.pnlFlow.Ctrs = new System.Windows.Forms.Control[0];
			this.pnlFlow.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFlow.Location = new System.Drawing.Point(0, 242);
			this.pnlFlow.Name = "pnlFlow";
			this.pnlFlow.Size = new System.Drawing.Size(744, 128);
			this.pnlFlow.TabIndex = 0;
			this.pnlFlow.Tag = "2";
			this.pnlFlow.Controls.Add(this.lblDiscount);
			this.pnlFlow.Controls.Add(this.lblOffered);
			this.pnlFlow.Controls.Add(this.label1);
			this.pnlFlow.Controls.Add(this.lblAndGet);
			this.pnlFlow.Controls.Add(this.lblFree);
			this.pnlFlow.Controls.Add(this.lblBuy);
			this.pnlFlow.Controls.Add(this.numQuant1);
			this.pnlFlow.Controls.Add(this.numQuant2);
			// 
			// lblDiscount
			// 
			this.lblDiscount.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.lblDiscount.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.lblDiscount.MaxLength = 50;
			this.lblDiscount.ReadOnly = true;
			this.lblDiscount.Name = "lblDiscount";
			this.lblDiscount.Size = new System.Drawing.Size(229, 21);
			this.lblDiscount.Text = "Please select product";
			this.lblDiscount.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.lblDiscount.TabIndex = 9;
			this.lblDiscount.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblDiscount.FlatBorderColor = Color.FromArgb(114,152,189);
			this.lblDiscount.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.lblDiscount.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Button;
			this.lblDiscount.Location = new System.Drawing.Point(120, 74);
			this.lblDiscount.ButtonFont = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			// 
			// lblOffered
			// 
			this.lblOffered.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.lblOffered.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.lblOffered.MaxLength = 50;
			this.lblOffered.ReadOnly = true;
			this.lblOffered.Name = "lblOffered";
			this.lblOffered.Size = new System.Drawing.Size(229, 21);
			this.lblOffered.Text = "Please select product";
			this.lblOffered.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.lblOffered.TabIndex = 8;
			this.lblOffered.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this.lblOffered.FlatBorderColor = Color.FromArgb(114,152,189);
			this.lblOffered.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.lblOffered.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Button;
			this.lblOffered.Location = new System.Drawing.Point(120, 39);
			this.lblOffered.ButtonFont = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(688, 17);
			this.label1.TabIndex = 7;
			this.label1.Text = "Please enter products quantities below:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblAndGet
			// 
			this.lblAndGet.AutoSize = true;
			this.lblAndGet.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblAndGet.Location = new System.Drawing.Point(11, 75);
			this.lblAndGet.Name = "lblAndGet";
			this.lblAndGet.Size = new System.Drawing.Size(21, 17);
			this.lblAndGet.TabIndex = 3;
			this.lblAndGet.Text = "Get";
			this.lblAndGet.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblFree
			// 
			this.lblFree.AutoSize = true;
			this.lblFree.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblFree.Location = new System.Drawing.Point(368, 75);
			this.lblFree.Name = "lblFree";
			this.lblFree.Size = new System.Drawing.Size(24, 17);
			this.lblFree.TabIndex = 6;
			this.lblFree.Text = "free";
			this.lblFree.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblBuy
			// 
			this.lblBuy.AutoSize = true;
			this.lblBuy.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblBuy.Location = new System.Drawing.Point(11, 40);
			this.lblBuy.Name = "lblBuy";
			this.lblBuy.Size = new System.Drawing.Size(26, 17);
			this.lblBuy.TabIndex = 0;
			this.lblBuy.Text = "Buy ";
			this.lblBuy.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// numQuant1
			// 
			this.numQuant1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numQuant1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numQuant1.MaxLength = 13;
			this.numQuant1.AutoSize = false;
			this.numQuant1.Location = new System.Drawing.Point(48, 40);
			this.numQuant1.Maximum = 99999999;
			this.numQuant1.Minimum = 1;
			this.numQuant1.Name = "numQuant1";
			this.numQuant1.Size = new System.Drawing.Size(56, 17);
			this.numQuant1.TabIndex = 1;
			this.numQuant1.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.numQuant1.Value = 1;
			this.numQuant1.FlatBorderColor = Color.FromArgb(114,152,189);
			this.numQuant1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			// 
			// numQuant2
			// 
			this.numQuant2.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numQuant2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numQuant2.MaxLength = 13;
			this.numQuant2.AutoSize = false;
			this.numQuant2.Location = new System.Drawing.Point(48, 75);
			this.numQuant2.Maximum = 999999999;
			this.numQuant2.Minimum = 1;
			this.numQuant2.Name = "numQuant2";
			this.numQuant2.Size = new System.Drawing.Size(56, 17);
			this.numQuant2.TabIndex = 4;
			this.numQuant2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.numQuant2.Value = 1;
			this.numQuant2.FlatBorderColor = Color.FromArgb(114,152,189);
			this.numQuant2.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			// 
			// pnlLfProducts
			// 
			this.pnlLfProducts.Controls.Add(this.lfProducts);
			this.pnlLfProducts.Controls.Add(this.ebrInfoC);
			this.pnlLfProducts.Controls.Add(this.pnlFlow);
			this.pnlLfProducts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLfProducts.Location = new System.Drawing.Point(0, 0);
			this.pnlLfProducts.Name = "pnlLfProducts";
			this.pnlLfProducts.Size = new System.Drawing.Size(744, 370);
			this.pnlLfProducts.TabIndex = 1;
			// 
			// lfProducts
			// 
			this.lfProducts.BackColor = System.Drawing.Color.White;
			this.lfProducts.DockPadding.All = 10;
			this.lfProducts.LeftCaption = " Product";
			this.lfProducts.Location = new System.Drawing.Point(0, 0);
			this.lfProducts.Name = "lfProducts";
			this.lfProducts.RightCaption = " Discounted Product";
			this.lfProducts.Size = new System.Drawing.Size(744, 146);
			this.lfProducts.TabIndex = 0;
			this.lfProducts.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// ebrInfoC
			// 
			this.ebrInfoC.Caption = "";
			this.ebrInfoC.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ebrInfoC.Location = new System.Drawing.Point(0, 146);
			this.ebrInfoC.Name = "ebrInfoC";
			this.ebrInfoC.NewPrice = 0d;
			this.ebrInfoC.OriginalPrice = 0d;
			this.ebrInfoC.Size = new System.Drawing.Size(744, 96);
			this.ebrInfoC.TabIndex = 1;
			this.ebrInfoC.Visible = false;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(106, 134, 163);
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(225, 231, 237);
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(744, 30);
			this.lblTitle.TabIndex = 3;
			this.lblTitle.Text = " Buy 1 and get 1 free";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblInfo
			// 
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblInfo.Location = new System.Drawing.Point(0, 30);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(744, 24);
			this.lblInfo.TabIndex = 2;
			this.lblInfo.Text = "  Select product and discounted product below:";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pnlProducts
			// 
			this.pnlProducts.Controls.Add(this.pnlLfProducts);
			this.pnlProducts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProducts.Location = new System.Drawing.Point(0, 54);
			this.pnlProducts.Name = "pnlProducts";
			this.pnlProducts.Size = new System.Drawing.Size(744, 370);
			this.pnlProducts.TabIndex = 1;
			// 
			// pnlBtnNew
			// 
			this.pnlBtnNew.BackColor = System.Drawing.Color.FromArgb(106, 134, 163);
			this.pnlBtnNew.Controls.Add(this.btnCancel1);
			this.pnlBtnNew.Controls.Add(this.btnPrev);
			this.pnlBtnNew.Controls.Add(this.btnFinish);
			this.pnlBtnNew.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBtnNew.Location = new System.Drawing.Point(0, 464);
			this.pnlBtnNew.Name = "pnlBtnNew";
			this.pnlBtnNew.Size = new System.Drawing.Size(744, 40);
			this.pnlBtnNew.TabIndex = 3;
			// 
			// btnCancel1
			// 
			this.btnCancel1.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCancel1.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			this.btnCancel1.FlatBorderColor = Color.FromArgb(114,152,189);
			this.btnCancel1.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnCancel1.Location = new System.Drawing.Point(656, 10);
			this.btnCancel1.Name = "btnCancel1";
			this.btnCancel1.Size = new System.Drawing.Size(80, 20);
			this.btnCancel1.TabIndex = 2;
			this.btnCancel1.Text = "Cancel";
			this.btnCancel1.UseThemes = false;
			this.btnCancel1.StateStyles.FormatStyle.BackColor = Color.FromArgb(244,244,244);
			this.btnCancel1.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(223,223,223);
			this.btnCancel1.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnCancel1.StateStyles.PressedFormatStyle.BackColor = Color.FromArgb(223,223,223);
			this.btnCancel1.StateStyles.PressedFormatStyle.BackColorGradient = Color.FromArgb(244,244,244);
			this.btnCancel1.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			// 
			// btnPrev
			// 
			this.btnPrev.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnPrev.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			this.btnPrev.FlatBorderColor = Color.FromArgb(114,152,189);
			this.btnPrev.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnPrev.Location = new System.Drawing.Point(400, 10);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(80, 20);
			this.btnPrev.TabIndex = 0;
			this.btnPrev.Text = "< Previous";
			this.btnPrev.UseThemes = false;
			this.btnPrev.StateStyles.FormatStyle.BackColor = Color.FromArgb(244,244,244);
			this.btnPrev.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(223,223,223);
			this.btnPrev.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnPrev.StateStyles.PressedFormatStyle.BackColor = Color.FromArgb(223,223,223);
			this.btnPrev.StateStyles.PressedFormatStyle.BackColorGradient = Color.FromArgb(244,244,244);
			this.btnPrev.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			// 
			// btnFinish
			// 
			this.btnFinish.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnFinish.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			this.btnFinish.FlatBorderColor = Color.FromArgb(114,152,189);
			this.btnFinish.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnFinish.Location = new System.Drawing.Point(488, 10);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(144, 20);
			this.btnFinish.TabIndex = 1;
			this.btnFinish.Text = "Create Special Offer";
			this.btnFinish.UseThemes = false;
			this.btnFinish.StateStyles.FormatStyle.BackColor = Color.FromArgb(244,244,244);
			this.btnFinish.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(223,223,223);
			this.btnFinish.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnFinish.StateStyles.PressedFormatStyle.BackColor = Color.FromArgb(223,223,223);
			this.btnFinish.StateStyles.PressedFormatStyle.BackColorGradient = Color.FromArgb(244,244,244);
			this.btnFinish.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			// 
			// pnlBtnEdit
			// 
			this.pnlBtnEdit.BackColor = System.Drawing.Color.FromArgb(106, 134, 163);
			this.pnlBtnEdit.Controls.Add(this.btnCancel2);
			this.pnlBtnEdit.Controls.Add(this.btnDone);
			this.pnlBtnEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBtnEdit.Location = new System.Drawing.Point(0, 424);
			this.pnlBtnEdit.Name = "pnlBtnEdit";
			this.pnlBtnEdit.Size = new System.Drawing.Size(744, 40);
			this.pnlBtnEdit.TabIndex = 14;
			this.pnlBtnEdit.Visible = false;
			// 
			// btnCancel2
			// 
			this.btnCancel2.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCancel2.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			this.btnCancel2.FlatBorderColor = Color.FromArgb(114,152,189);
			this.btnCancel2.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnCancel2.Location = new System.Drawing.Point(656, 10);
			this.btnCancel2.Name = "btnCancel2";
			this.btnCancel2.Size = new System.Drawing.Size(80, 20);
			this.btnCancel2.TabIndex = 1;
			this.btnCancel2.Text = "Cancel";
			this.btnCancel2.UseThemes = false;
			this.btnCancel2.StateStyles.FormatStyle.BackColor = Color.FromArgb(244,244,244);
			this.btnCancel2.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(223,223,223);
			this.btnCancel2.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnCancel2.StateStyles.PressedFormatStyle.BackColor = Color.FromArgb(223,223,223);
			this.btnCancel2.StateStyles.PressedFormatStyle.BackColorGradient = Color.FromArgb(244,244,244);
			this.btnCancel2.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			// 
			// btnDone
			// 
			this.btnDone.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnDone.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			this.btnDone.FlatBorderColor = Color.FromArgb(114,152,189);
			this.btnDone.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnDone.Location = new System.Drawing.Point(552, 10);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(80, 20);
			this.btnDone.TabIndex = 0;
			this.btnDone.Text = "Done";
			this.btnDone.UseThemes = false;
			this.btnDone.StateStyles.FormatStyle.BackColor = Color.FromArgb(244,244,244);
			this.btnDone.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(223,223,223);
			this.btnDone.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnDone.StateStyles.PressedFormatStyle.BackColor = Color.FromArgb(223,223,223);
			this.btnDone.StateStyles.PressedFormatStyle.BackColorGradient = Color.FromArgb(244,244,244);
			this.btnDone.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			// 
			// Buy1AndGet1FreePage
			// 
			this.Controls.Add(this.pnlProducts);
			this.Controls.Add(this.pnlBtnEdit);
			this.Controls.Add(this.pnlBtnNew);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblTitle);
			this.Name = "Buy1AndGet1FreePage";
			this.Size = new System.Drawing.Size(744, 504);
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
			base.BindMember(this.btnPrev, "Click", "PrevStep");
			base.BindMember(this.btnFinish, "Click", "Finished" );
			base.BindMember(this.btnDone, "Click", "Finished" );
			base.BindMember(this.btnCancel1, "Click", "Exit");
			base.BindMember(this.btnCancel2, "Click", "Exit");

			// Both trees are filled from the same Categories list. The left tree's selection goes
			// to SelectedOffered1 and the right tree's goes to SelectedOffered2.
			base.BindListProperty( lfProducts.LeftTree ,"Nodes", "Categories", formatter1 );
			base.BindProperty( lfProducts.LeftTree, "SelectedNode", "SelectedOffered1", (IViewFormatter)formatter1 );
			base.BindListProperty( lfProducts.RightTree ,"Nodes", "Categories", formatter2 );
			base.BindProperty( lfProducts.RightTree, "SelectedNode", "SelectedOffered2", (IViewFormatter)formatter2 );
			base.BindMember(this, "NewOrEdit", "IsCreateNew");

			// InitializeComponent sets Minimum to 1 and Value to 1, so both quantities start at 1.
			base.BindMember(this.numQuant1, "Value", "Offered1Count");
			base.BindMember(this.numQuant2, "Value", "Offered2Count");

			base.BindMember(this.lblOffered, "Text", "OfferedProduct1Name" );
			base.BindMember(this.lblDiscount, "Text", "OfferedProduct2Name" );
		}
		
		#endregion


		#region Events

		private void _Buy1AndGet1FreePage_Load(object sender, System.EventArgs e)
		{
		
		}

		#endregion

		/// <summary>
		/// The getter always returns true, so only the setter has an effect. Setting true shows the
		/// bar with Previous and Create Special Offer; setting false shows the bar with Done. Both
		/// bars bind Finished and Exit.
		/// </summary>
		public bool NewOrEdit
		{
			get
			{
				return true;
			}
			set
			{
				this.pnlBtnNew.Visible = value;
				this.pnlBtnEdit.Visible = !value;
			}
		}
	}
}
