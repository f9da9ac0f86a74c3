/*
 * Provides a tabbed editor control for one order, built on BaseRowEditorWithTab. The constructor
 * lays out the pages, calls InitTabs, and then adjusts the totals grid. BindControls ties each
 * control to a named member of the bound source through BindMember and BindListProperty. The
 * ProductsData and TotalsData properties are bound to source members of the same names; their
 * setters load DataTables into the two Janus grids and set captions, visibility, formats, grouping
 * and sorting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NLog;

using Janus.Windows.GridEX;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

using ZalmeLin.ProductManagement;


namespace ZalmeLin.OrderManagement.OrderEditors
{
	/// <summary>
	/// Editor for a single order.
	/// </summary>
	public class OrderEditor : ZalmeLin.ProductManagement.BaseRowEditorWithTab
	{
		/// <summary>
		/// Hidden page (TabVisible false) titled "Totals"; the totals grid actually sits on
		/// uiTabPage5.
		/// </summary>
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		private System.Windows.Forms.Label lblShippingType;
		private System.Windows.Forms.Label lblPmMethod;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Label lblStatus;
		private Janus.Windows.GridEX.EditControls.EditBox txtNote;
		private System.Windows.Forms.Label lblTrRef;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage2;
		private System.Windows.Forms.Label txtCustName;
		private System.Windows.Forms.Label lblCustName;
		private System.Windows.Forms.Label lblCustCompName;
		private System.Windows.Forms.Label lblAddress2;
		private System.Windows.Forms.Label lblAddress1;
		private Janus.Windows.EditControls.UICheckBox cbxAggree;
		private System.Windows.Forms.Label lblTown;
		private System.Windows.Forms.Label lblCounty;
		private System.Windows.Forms.Label lblCountry;
		private System.Windows.Forms.Label lblPostCode;
		private System.Windows.Forms.Label lblPhone;
		private System.Windows.Forms.Label lblFax;
		private System.Windows.Forms.Label lblEMail;
		private System.Windows.Forms.Label lblCustNote;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage3;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage4;
		private System.Windows.Forms.Label lblShPostCode;
		private System.Windows.Forms.Label lblShCountry;
		private System.Windows.Forms.Label lblShCounty;
		private System.Windows.Forms.Label lblShTown;
		private System.Windows.Forms.Label lblShAddr1;
		private System.Windows.Forms.Label lblShAddr2;
		private Janus.Windows.EditControls.UIComboBox cmbStatus;
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.Label txtFirstName;
		private System.Windows.Forms.Label txtlastName;
		private System.Windows.Forms.Label txtCustCompName;
		private System.Windows.Forms.Label txtAddress1;
		private System.Windows.Forms.Label txtAddress2;
		private System.Windows.Forms.Label txtTown;
		private System.Windows.Forms.Label txtCounty;
		private System.Windows.Forms.Label txtCountry;
		private System.Windows.Forms.Label txtPostCode;
		private System.Windows.Forms.Label txtPhone;
		private System.Windows.Forms.Label txtFax;
		private ZalmeLin.Framework.Components.LinkLabelEx txtEMail;
		private System.Windows.Forms.Label txtCustNote;
		private System.Windows.Forms.Label txtShippingType;
		private Janus.Windows.EditControls.UIComboBox cmbPmMethod;
		private System.Windows.Forms.Label txtTrRef;
		private System.Windows.Forms.Label txtShPostCode;
		private System.Windows.Forms.Label txtShCountry;
		private System.Windows.Forms.Label txtShCounty;
		private System.Windows.Forms.Label txtShTown;
		private System.Windows.Forms.Label txtShAddress2;
		private System.Windows.Forms.Label txtShAddress1;
		/// <summary>
		/// Read-only label on the common page that shows SecureServiceProviderName.
		/// </summary>
		private System.Windows.Forms.Label lxtPaumProv;
		private System.Windows.Forms.Label lblPaumProv;
		private System.Windows.Forms.Label lblPaymentMtd;
		/// <summary>
		/// Holds the products grid (tunedGrid1) on top and the totals grid (grdTotals) below, with
		/// a splitter whose MinSize and MinExtra keep each side at least 250 pixels.
		/// </summary>
		private Janus.Windows.UI.Tab.UITabPage uiTabPage5;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private ZalmeLin.ProductManagement.TunedGrid tunedGrid1;
		private System.Windows.Forms.Splitter splContent;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel3;
		private ZalmeLin.ProductManagement.TunedGrid grdTotals;

		private bool isNew;
		/// <summary>
		/// Formatters that BindListProperty uses to turn the source's payment-method and
		/// order-state lists into UIComboBox items, each through its render object.
		/// </summary>
		private IItemsCollectionFormatter paymentMethodFormatter = new ObjectToUiComboBoxItemFormatter(new PaymentMethodRender(), true);
		private IItemsCollectionFormatter orderStateFormatter = new ObjectToUiComboBoxItemFormatter(new OrderStateRender(), true);

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public OrderEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent because it works on the tab control and pages created
			// there.
			this.InitTabs();
			// Turns on column headers for the totals grid so the captions show above the totals
			// rows.
			this.grdTotals.grdData.ColumnHeaders = InheritableBoolean.True;

			// Clears any default sort so rows keep their table order until TotalsData adds its own
			// sort key.
			this.grdTotals.grdData.RootTable.SortKeys.Clear();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit Dispose; the base class still
			// runs on both paths.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrderEditor));
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.lblShippingType = new System.Windows.Forms.Label();
			this.lblPmMethod = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.txtNote = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTrRef = new System.Windows.Forms.Label();
			this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this.txtCustNote = new System.Windows.Forms.Label();
			this.txtEMail = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.txtFax = new System.Windows.Forms.Label();
			this.txtPhone = new System.Windows.Forms.Label();
			this.txtPostCode = new System.Windows.Forms.Label();
			this.txtCountry = new System.Windows.Forms.Label();
			this.txtCounty = new System.Windows.Forms.Label();
			this.txtTown = new System.Windows.Forms.Label();
			this.txtAddress2 = new System.Windows.Forms.Label();
			this.txtAddress1 = new System.Windows.Forms.Label();
			this.txtCustCompName = new System.Windows.Forms.Label();
			this.txtlastName = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.Label();
			this.lblLastName = new System.Windows.Forms.Label();
			this.lblFirstName = new System.Windows.Forms.Label();
			this.lblCustNote = new System.Windows.Forms.Label();
			this.lblEMail = new System.Windows.Forms.Label();
			this.lblFax = new System.Windows.Forms.Label();
			this.lblPhone = new System.Windows.Forms.Label();
			this.lblPostCode = new System.Windows.Forms.Label();
			this.lblCountry = new System.Windows.Forms.Label();
			this.lblCounty = new System.Windows.Forms.Label();
			this.lblTown = new System.Windows.Forms.Label();
			this.cbxAggree = new Janus.Windows.EditControls.UICheckBox();
			this.lblCustCompName = new System.Windows.Forms.Label();
			this.lblAddress1 = new System.Windows.Forms.Label();
			this.lblAddress2 = new System.Windows.Forms.Label();
			this.txtCustName = new System.Windows.Forms.Label();
			this.lblCustName = new System.Windows.Forms.Label();
			this.uiTabPage3 = new Janus.Windows.UI.Tab.UITabPage();
			this.uiTabPage4 = new Janus.Windows.UI.Tab.UITabPage();
			this.txtShAddress1 = new System.Windows.Forms.Label();
			this.txtShAddress2 = new System.Windows.Forms.Label();
			this.txtShTown = new System.Windows.Forms.Label();
			this.txtShCounty = new System.Windows.Forms.Label();
			this.txtShCountry = new System.Windows.Forms.Label();
			this.txtShPostCode = new System.Windows.Forms.Label();
			this.lblShPostCode = new System.Windows.Forms.Label();
			this.lblShCountry = new System.Windows.Forms.Label();
			this.lblShCounty = new System.Windows.Forms.Label();
			this.lblShTown = new System.Windows.Forms.Label();
			this.lblShAddr1 = new System.Windows.Forms.Label();
			this.lblShAddr2 = new System.Windows.Forms.Label();
			this.cmbStatus = new Janus.Windows.EditControls.UIComboBox();
			this.txtShippingType = new System.Windows.Forms.Label();
			this.cmbPmMethod = new Janus.Windows.EditControls.UIComboBox();
			this.txtTrRef = new System.Windows.Forms.Label();
			this.lxtPaumProv = new System.Windows.Forms.Label();
			this.lblPaumProv = new System.Windows.Forms.Label();
			this.lblPaymentMtd = new System.Windows.Forms.Label();
			this.uiTabPage5 = new Janus.Windows.UI.Tab.UITabPage();
			this.grdTotals = new ZalmeLin.ProductManagement.TunedGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.splContent = new System.Windows.Forms.Splitter();
			this.tunedGrid1 = new ZalmeLin.ProductManagement.TunedGrid();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).BeginInit();
			this.tbcControls.SuspendLayout();
			this.tbpCommon.SuspendLayout();
			this.pnlControls.SuspendLayout();
			this.uiTabPage2.SuspendLayout();
			this.uiTabPage4.SuspendLayout();
			this.uiTabPage5.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbcControls
			// 
			this.tbcControls.Controls.Add(this.uiTabPage1);
			this.tbcControls.Controls.Add(this.uiTabPage2);
			this.tbcControls.Controls.Add(this.uiTabPage3);
			this.tbcControls.Controls.Add(this.uiTabPage4);
			this.tbcControls.Controls.Add(this.uiTabPage5);
			this.tbcControls.Name = "tbcControls";
			this.tbcControls.Size = new System.Drawing.Size(600, 554);
			this.tbcControls.TabIndex = 1;
			this.tbcControls.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPage1,
            this.uiTabPage5,
            this.uiTabPage2,
            this.uiTabPage3,
            this.uiTabPage4});
			this.tbcControls.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tbcControls.TabStripFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbcControls.TabStripFormatStyle.BackgroundImage")));
			this.tbcControls.Controls.SetChildIndex(this.uiTabPage5, 0);
			this.tbcControls.Controls.SetChildIndex(this.uiTabPage4, 0);
			this.tbcControls.Controls.SetChildIndex(this.uiTabPage3, 0);
			this.tbcControls.Controls.SetChildIndex(this.uiTabPage2, 0);
			this.tbcControls.Controls.SetChildIndex(this.uiTabPage1, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpCommon, 0);
			// 
			// tbpCommon
			// 
			this.tbpCommon.Controls.Add(this.lblPaymentMtd);
			this.tbpCommon.Controls.Add(this.lxtPaumProv);
			this.tbpCommon.Controls.Add(this.lblPaumProv);
			this.tbpCommon.Controls.Add(this.lblTrRef);
			this.tbpCommon.Controls.Add(this.lblShippingType);
			this.tbpCommon.Controls.Add(this.lblPmMethod);
			this.tbpCommon.Controls.Add(this.lblNote);
			this.tbpCommon.Controls.Add(this.lblStatus);
			this.tbpCommon.Controls.Add(this.txtTrRef);
			this.tbpCommon.Controls.Add(this.txtShippingType);
			this.tbpCommon.Controls.Add(this.cmbStatus);
			this.tbpCommon.Controls.Add(this.cmbPmMethod);
			this.tbpCommon.Controls.Add(this.txtNote);
			this.tbpCommon.Name = "tbpCommon";
			this.tbpCommon.Size = new System.Drawing.Size(596, 529);
			this.tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tbpCommon.TabIndex = 0;
			// 
			// pnlControls
			// 
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(600, 554);
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// uiTabPage1
			// 
			this.uiTabPage1.Location = new System.Drawing.Point(1, 22);
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.Size = new System.Drawing.Size(596, 567);
			this.uiTabPage1.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTabPage1.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.uiTabPage1.TabIndex = 2;
			this.uiTabPage1.TabVisible = false;
			this.uiTabPage1.Text = "Totals";
			// 
			// lblShippingType
			// 
			this.lblShippingType.AutoSize = true;
			this.lblShippingType.BackColor = System.Drawing.Color.Transparent;
			this.lblShippingType.Location = new System.Drawing.Point(14, 176);
			this.lblShippingType.Name = "lblShippingType";
			this.lblShippingType.Size = new System.Drawing.Size(44, 17);
			this.lblShippingType.TabIndex = 8;
			this.lblShippingType.Text = "Delivery";
			// 
			// lblPmMethod
			// 
			this.lblPmMethod.AutoSize = true;
			this.lblPmMethod.BackColor = System.Drawing.Color.Transparent;
			this.lblPmMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPmMethod.Location = new System.Drawing.Point(14, 96);
			this.lblPmMethod.Name = "lblPmMethod";
			this.lblPmMethod.Size = new System.Drawing.Size(88, 17);
			this.lblPmMethod.TabIndex = 4;
			this.lblPmMethod.Text = "Payment Method";
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.BackColor = System.Drawing.Color.Transparent;
			this.lblNote.Location = new System.Drawing.Point(14, 56);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(28, 17);
			this.lblNote.TabIndex = 2;
			this.lblNote.Text = "Note";
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblStatus.Location = new System.Drawing.Point(14, 16);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(67, 17);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "Order Status";
			// 
			// txtNote
			// 
			this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtNote.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtNote.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtNote.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
			this.txtNote.ControlThemedAreas = ((Janus.Windows.GridEX.ControlThemedAreas)(Janus.Windows.GridEX.ControlThemedAreas.ControlBorder));
			this.txtNote.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtNote.Location = new System.Drawing.Point(128, 56);
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(456, 21);
			this.txtNote.TabIndex = 3;
			this.txtNote.TextAlignment = Janus.Windows.GridEX.TextAlignment.Left;
			// 
			// lblTrRef
			// 
			this.lblTrRef.AutoSize = true;
			this.lblTrRef.BackColor = System.Drawing.Color.Transparent;
			this.lblTrRef.Location = new System.Drawing.Point(14, 224);
			this.lblTrRef.Name = "lblTrRef";
			this.lblTrRef.Size = new System.Drawing.Size(109, 17);
			this.lblTrRef.TabIndex = 10;
			this.lblTrRef.Text = "Payment Transaction";
			this.lblTrRef.Visible = false;
			// 
			// uiTabPage2
			// 
			this.uiTabPage2.Controls.Add(this.txtCustNote);
			this.uiTabPage2.Controls.Add(this.txtEMail);
			this.uiTabPage2.Controls.Add(this.txtFax);
			this.uiTabPage2.Controls.Add(this.txtPhone);
			this.uiTabPage2.Controls.Add(this.txtPostCode);
			this.uiTabPage2.Controls.Add(this.txtCountry);
			this.uiTabPage2.Controls.Add(this.txtCounty);
			this.uiTabPage2.Controls.Add(this.txtTown);
			this.uiTabPage2.Controls.Add(this.txtAddress2);
			this.uiTabPage2.Controls.Add(this.txtAddress1);
			this.uiTabPage2.Controls.Add(this.txtCustCompName);
			this.uiTabPage2.Controls.Add(this.txtlastName);
			this.uiTabPage2.Controls.Add(this.txtFirstName);
			this.uiTabPage2.Controls.Add(this.lblLastName);
			this.uiTabPage2.Controls.Add(this.lblFirstName);
			this.uiTabPage2.Controls.Add(this.lblCustNote);
			this.uiTabPage2.Controls.Add(this.lblEMail);
			this.uiTabPage2.Controls.Add(this.lblFax);
			this.uiTabPage2.Controls.Add(this.lblPhone);
			this.uiTabPage2.Controls.Add(this.lblPostCode);
			this.uiTabPage2.Controls.Add(this.lblCountry);
			this.uiTabPage2.Controls.Add(this.lblCounty);
			this.uiTabPage2.Controls.Add(this.lblTown);
			this.uiTabPage2.Controls.Add(this.cbxAggree);
			this.uiTabPage2.Controls.Add(this.lblCustCompName);
			this.uiTabPage2.Controls.Add(this.lblAddress1);
			this.uiTabPage2.Controls.Add(this.lblAddress2);
			this.uiTabPage2.Controls.Add(this.txtCustName);
			this.uiTabPage2.Controls.Add(this.lblCustName);
			this.uiTabPage2.Location = new System.Drawing.Point(1, 22);
			this.uiTabPage2.Name = "uiTabPage2";
			this.uiTabPage2.Size = new System.Drawing.Size(596, 529);
			this.uiTabPage2.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTabPage2.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.uiTabPage2.TabIndex = 0;
			this.uiTabPage2.Text = "Customer";
			// 
			// txtCustNote
			// 
			this.txtCustNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCustNote.BackColor = System.Drawing.Color.Transparent;
			this.txtCustNote.Enabled = false;
			this.txtCustNote.ForeColor = System.Drawing.Color.Black;
			this.txtCustNote.Location = new System.Drawing.Point(128, 456);
			this.txtCustNote.Name = "txtCustNote";
			this.txtCustNote.Size = new System.Drawing.Size(456, 17);
			this.txtCustNote.TabIndex = 24;
			this.txtCustNote.Visible = false;
			// 
			// txtEMail
			// 
			this.txtEMail.ActiveLinkColor = System.Drawing.Color.Red;
			this.txtEMail.AutoSize = true;
			this.txtEMail.BackColor = System.Drawing.Color.Transparent;
			this.txtEMail.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(85)), ((System.Byte)(85)), ((System.Byte)(85)));
			this.txtEMail.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.txtEMail.ImageSize = new System.Drawing.Size(16, 16);
			this.txtEMail.ImageTextSpacing = 3;
			this.txtEMail.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
			this.txtEMail.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.txtEMail.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			this.txtEMail.LinkText = "LinkLabel";
			this.txtEMail.Location = new System.Drawing.Point(128, 333);
			this.txtEMail.Name = "txtEMail";
			this.txtEMail.Size = new System.Drawing.Size(56, 16);
			this.txtEMail.TabIndex = 25;
			this.txtEMail.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.txtEMail.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// txtFax
			// 
			this.txtFax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFax.BackColor = System.Drawing.Color.Transparent;
			this.txtFax.Enabled = false;
			this.txtFax.ForeColor = System.Drawing.Color.Black;
			this.txtFax.Location = new System.Drawing.Point(128, 304);
			this.txtFax.Name = "txtFax";
			this.txtFax.Size = new System.Drawing.Size(456, 17);
			this.txtFax.TabIndex = 19;
			this.txtFax.Text = "rsdfsfsdf";
			// 
			// txtPhone
			// 
			this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPhone.BackColor = System.Drawing.Color.Transparent;
			this.txtPhone.Enabled = false;
			this.txtPhone.ForeColor = System.Drawing.Color.Black;
			this.txtPhone.Location = new System.Drawing.Point(128, 272);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(456, 17);
			this.txtPhone.TabIndex = 17;
			// 
			// txtPostCode
			// 
			this.txtPostCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPostCode.BackColor = System.Drawing.Color.Transparent;
			this.txtPostCode.Enabled = false;
			this.txtPostCode.ForeColor = System.Drawing.Color.Black;
			this.txtPostCode.Location = new System.Drawing.Point(128, 240);
			this.txtPostCode.Name = "txtPostCode";
			this.txtPostCode.Size = new System.Drawing.Size(456, 17);
			this.txtPostCode.TabIndex = 15;
			// 
			// txtCountry
			// 
			this.txtCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCountry.BackColor = System.Drawing.Color.Transparent;
			this.txtCountry.Enabled = false;
			this.txtCountry.ForeColor = System.Drawing.Color.Black;
			this.txtCountry.Location = new System.Drawing.Point(128, 208);
			this.txtCountry.Name = "txtCountry";
			this.txtCountry.Size = new System.Drawing.Size(456, 17);
			this.txtCountry.TabIndex = 13;
			// 
			// txtCounty
			// 
			this.txtCounty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCounty.BackColor = System.Drawing.Color.Transparent;
			this.txtCounty.Enabled = false;
			this.txtCounty.ForeColor = System.Drawing.Color.Black;
			this.txtCounty.Location = new System.Drawing.Point(128, 176);
			this.txtCounty.Name = "txtCounty";
			this.txtCounty.Size = new System.Drawing.Size(456, 17);
			this.txtCounty.TabIndex = 11;
			// 
			// txtTown
			// 
			this.txtTown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTown.BackColor = System.Drawing.Color.Transparent;
			this.txtTown.Enabled = false;
			this.txtTown.ForeColor = System.Drawing.Color.Black;
			this.txtTown.Location = new System.Drawing.Point(128, 144);
			this.txtTown.Name = "txtTown";
			this.txtTown.Size = new System.Drawing.Size(456, 17);
			this.txtTown.TabIndex = 9;
			// 
			// txtAddress2
			// 
			this.txtAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAddress2.BackColor = System.Drawing.Color.Transparent;
			this.txtAddress2.Enabled = false;
			this.txtAddress2.ForeColor = System.Drawing.Color.Black;
			this.txtAddress2.Location = new System.Drawing.Point(128, 112);
			this.txtAddress2.Name = "txtAddress2";
			this.txtAddress2.Size = new System.Drawing.Size(456, 17);
			this.txtAddress2.TabIndex = 7;
			// 
			// txtAddress1
			// 
			this.txtAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAddress1.BackColor = System.Drawing.Color.Transparent;
			this.txtAddress1.Enabled = false;
			this.txtAddress1.ForeColor = System.Drawing.Color.Black;
			this.txtAddress1.Location = new System.Drawing.Point(128, 80);
			this.txtAddress1.Name = "txtAddress1";
			this.txtAddress1.Size = new System.Drawing.Size(456, 17);
			this.txtAddress1.TabIndex = 5;
			// 
			// txtCustCompName
			// 
			this.txtCustCompName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCustCompName.BackColor = System.Drawing.Color.Transparent;
			this.txtCustCompName.Enabled = false;
			this.txtCustCompName.ForeColor = System.Drawing.Color.Black;
			this.txtCustCompName.Location = new System.Drawing.Point(128, 48);
			this.txtCustCompName.Name = "txtCustCompName";
			this.txtCustCompName.Size = new System.Drawing.Size(456, 17);
			this.txtCustCompName.TabIndex = 3;
			// 
			// txtlastName
			// 
			this.txtlastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtlastName.BackColor = System.Drawing.Color.Transparent;
			this.txtlastName.Enabled = false;
			this.txtlastName.ForeColor = System.Drawing.Color.Black;
			this.txtlastName.Location = new System.Drawing.Point(120, 520);
			this.txtlastName.Name = "txtlastName";
			this.txtlastName.Size = new System.Drawing.Size(456, 17);
			this.txtlastName.TabIndex = 28;
			this.txtlastName.Visible = false;
			// 
			// txtFirstName
			// 
			this.txtFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFirstName.BackColor = System.Drawing.Color.Transparent;
			this.txtFirstName.Enabled = false;
			this.txtFirstName.ForeColor = System.Drawing.Color.Black;
			this.txtFirstName.Location = new System.Drawing.Point(120, 488);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(456, 17);
			this.txtFirstName.TabIndex = 26;
			this.txtFirstName.Visible = false;
			// 
			// lblLastName
			// 
			this.lblLastName.AutoSize = true;
			this.lblLastName.BackColor = System.Drawing.Color.Transparent;
			this.lblLastName.Location = new System.Drawing.Point(8, 520);
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.Size = new System.Drawing.Size(56, 17);
			this.lblLastName.TabIndex = 27;
			this.lblLastName.Text = "Last name";
			this.lblLastName.Visible = false;
			// 
			// lblFirstName
			// 
			this.lblFirstName.AutoSize = true;
			this.lblFirstName.BackColor = System.Drawing.Color.Transparent;
			this.lblFirstName.Location = new System.Drawing.Point(8, 488);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Size = new System.Drawing.Size(57, 17);
			this.lblFirstName.TabIndex = 25;
			this.lblFirstName.Text = "First name";
			this.lblFirstName.Visible = false;
			// 
			// lblCustNote
			// 
			this.lblCustNote.AutoSize = true;
			this.lblCustNote.BackColor = System.Drawing.Color.Transparent;
			this.lblCustNote.Location = new System.Drawing.Point(16, 456);
			this.lblCustNote.Name = "lblCustNote";
			this.lblCustNote.Size = new System.Drawing.Size(28, 17);
			this.lblCustNote.TabIndex = 23;
			this.lblCustNote.Text = "Note";
			this.lblCustNote.Visible = false;
			// 
			// lblEMail
			// 
			this.lblEMail.AutoSize = true;
			this.lblEMail.BackColor = System.Drawing.Color.Transparent;
			this.lblEMail.Location = new System.Drawing.Point(16, 336);
			this.lblEMail.Name = "lblEMail";
			this.lblEMail.Size = new System.Drawing.Size(30, 17);
			this.lblEMail.TabIndex = 20;
			this.lblEMail.Text = "EMail";
			// 
			// lblFax
			// 
			this.lblFax.AutoSize = true;
			this.lblFax.BackColor = System.Drawing.Color.Transparent;
			this.lblFax.Location = new System.Drawing.Point(16, 304);
			this.lblFax.Name = "lblFax";
			this.lblFax.Size = new System.Drawing.Size(22, 17);
			this.lblFax.TabIndex = 18;
			this.lblFax.Text = "Fax";
			// 
			// lblPhone
			// 
			this.lblPhone.AutoSize = true;
			this.lblPhone.BackColor = System.Drawing.Color.Transparent;
			this.lblPhone.Location = new System.Drawing.Point(16, 272);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(35, 17);
			this.lblPhone.TabIndex = 16;
			this.lblPhone.Text = "Phone";
			// 
			// lblPostCode
			// 
			this.lblPostCode.AutoSize = true;
			this.lblPostCode.BackColor = System.Drawing.Color.Transparent;
			this.lblPostCode.Location = new System.Drawing.Point(16, 240);
			this.lblPostCode.Name = "lblPostCode";
			this.lblPostCode.Size = new System.Drawing.Size(53, 17);
			this.lblPostCode.TabIndex = 14;
			this.lblPostCode.Text = "Post code";
			// 
			// lblCountry
			// 
			this.lblCountry.AutoSize = true;
			this.lblCountry.BackColor = System.Drawing.Color.Transparent;
			this.lblCountry.Location = new System.Drawing.Point(16, 208);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(43, 17);
			this.lblCountry.TabIndex = 12;
			this.lblCountry.Text = "Country";
			// 
			// lblCounty
			// 
			this.lblCounty.AutoSize = true;
			this.lblCounty.BackColor = System.Drawing.Color.Transparent;
			this.lblCounty.Location = new System.Drawing.Point(16, 176);
			this.lblCounty.Name = "lblCounty";
			this.lblCounty.Size = new System.Drawing.Size(39, 17);
			this.lblCounty.TabIndex = 10;
			this.lblCounty.Text = "County";
			// 
			// lblTown
			// 
			this.lblTown.AutoSize = true;
			this.lblTown.BackColor = System.Drawing.Color.Transparent;
			this.lblTown.Location = new System.Drawing.Point(16, 144);
			this.lblTown.Name = "lblTown";
			this.lblTown.Size = new System.Drawing.Size(32, 17);
			this.lblTown.TabIndex = 8;
			this.lblTown.Text = "Town";
			// 
			// cbxAggree
			// 
			this.cbxAggree.BackColor = System.Drawing.Color.Transparent;
			this.cbxAggree.Enabled = false;
			this.cbxAggree.Location = new System.Drawing.Point(16, 368);
			this.cbxAggree.Name = "cbxAggree";
			this.cbxAggree.ShowFocusRectangle = false;
			this.cbxAggree.Size = new System.Drawing.Size(568, 23);
			this.cbxAggree.TabIndex = 22;
			this.cbxAggree.Text = "Agreed to receive marketing information from the website";
			this.cbxAggree.Visible = false;
			// 
			// lblCustCompName
			// 
			this.lblCustCompName.AutoSize = true;
			this.lblCustCompName.BackColor = System.Drawing.Color.Transparent;
			this.lblCustCompName.Location = new System.Drawing.Point(16, 48);
			this.lblCustCompName.Name = "lblCustCompName";
			this.lblCustCompName.Size = new System.Drawing.Size(82, 17);
			this.lblCustCompName.TabIndex = 2;
			this.lblCustCompName.Text = "Company name";
			// 
			// lblAddress1
			// 
			this.lblAddress1.AutoSize = true;
			this.lblAddress1.BackColor = System.Drawing.Color.Transparent;
			this.lblAddress1.Location = new System.Drawing.Point(16, 80);
			this.lblAddress1.Name = "lblAddress1";
			this.lblAddress1.Size = new System.Drawing.Size(74, 17);
			this.lblAddress1.TabIndex = 4;
			this.lblAddress1.Text = "Address line 1";
			// 
			// lblAddress2
			// 
			this.lblAddress2.AutoSize = true;
			this.lblAddress2.BackColor = System.Drawing.Color.Transparent;
			this.lblAddress2.Location = new System.Drawing.Point(16, 112);
			this.lblAddress2.Name = "lblAddress2";
			this.lblAddress2.Size = new System.Drawing.Size(74, 17);
			this.lblAddress2.TabIndex = 6;
			this.lblAddress2.Text = "Address line 2";
			// 
			// txtCustName
			// 
			this.txtCustName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCustName.BackColor = System.Drawing.Color.Transparent;
			this.txtCustName.Enabled = false;
			this.txtCustName.ForeColor = System.Drawing.Color.Black;
			this.txtCustName.Location = new System.Drawing.Point(128, 16);
			this.txtCustName.Name = "txtCustName";
			this.txtCustName.Size = new System.Drawing.Size(456, 17);
			this.txtCustName.TabIndex = 1;
			// 
			// lblCustName
			// 
			this.lblCustName.AutoSize = true;
			this.lblCustName.BackColor = System.Drawing.Color.Transparent;
			this.lblCustName.Location = new System.Drawing.Point(16, 16);
			this.lblCustName.Name = "lblCustName";
			this.lblCustName.Size = new System.Drawing.Size(53, 17);
			this.lblCustName.TabIndex = 0;
			this.lblCustName.Text = "Full name";
			// 
			// uiTabPage3
			// 
			this.uiTabPage3.Location = new System.Drawing.Point(1, 22);
			this.uiTabPage3.Name = "uiTabPage3";
			this.uiTabPage3.Size = new System.Drawing.Size(596, 567);
			this.uiTabPage3.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTabPage3.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.uiTabPage3.TabIndex = 4;
			this.uiTabPage3.TabVisible = false;
			this.uiTabPage3.Text = "Products";
			// 
			// uiTabPage4
			// 
			this.uiTabPage4.Controls.Add(this.txtShAddress1);
			this.uiTabPage4.Controls.Add(this.txtShAddress2);
			this.uiTabPage4.Controls.Add(this.txtShTown);
			this.uiTabPage4.Controls.Add(this.txtShCounty);
			this.uiTabPage4.Controls.Add(this.txtShCountry);
			this.uiTabPage4.Controls.Add(this.txtShPostCode);
			this.uiTabPage4.Controls.Add(this.lblShPostCode);
			this.uiTabPage4.Controls.Add(this.lblShCountry);
			this.uiTabPage4.Controls.Add(this.lblShCounty);
			this.uiTabPage4.Controls.Add(this.lblShTown);
			this.uiTabPage4.Controls.Add(this.lblShAddr1);
			this.uiTabPage4.Controls.Add(this.lblShAddr2);
			this.uiTabPage4.Location = new System.Drawing.Point(1, 22);
			this.uiTabPage4.Name = "uiTabPage4";
			this.uiTabPage4.Size = new System.Drawing.Size(596, 567);
			this.uiTabPage4.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTabPage4.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.uiTabPage4.TabIndex = 0;
			this.uiTabPage4.Text = "Delivery Address";
			// 
			// txtShAddress1
			// 
			this.txtShAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShAddress1.BackColor = System.Drawing.Color.Transparent;
			this.txtShAddress1.Enabled = false;
			this.txtShAddress1.ForeColor = System.Drawing.Color.Black;
			this.txtShAddress1.Location = new System.Drawing.Point(128, 16);
			this.txtShAddress1.Name = "txtShAddress1";
			this.txtShAddress1.Size = new System.Drawing.Size(456, 21);
			this.txtShAddress1.TabIndex = 1;
			// 
			// txtShAddress2
			// 
			this.txtShAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShAddress2.BackColor = System.Drawing.Color.Transparent;
			this.txtShAddress2.Enabled = false;
			this.txtShAddress2.ForeColor = System.Drawing.Color.Black;
			this.txtShAddress2.Location = new System.Drawing.Point(128, 48);
			this.txtShAddress2.Name = "txtShAddress2";
			this.txtShAddress2.Size = new System.Drawing.Size(456, 21);
			this.txtShAddress2.TabIndex = 3;
			// 
			// txtShTown
			// 
			this.txtShTown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShTown.BackColor = System.Drawing.Color.Transparent;
			this.txtShTown.Enabled = false;
			this.txtShTown.ForeColor = System.Drawing.Color.Black;
			this.txtShTown.Location = new System.Drawing.Point(128, 80);
			this.txtShTown.Name = "txtShTown";
			this.txtShTown.Size = new System.Drawing.Size(456, 21);
			this.txtShTown.TabIndex = 5;
			// 
			// txtShCounty
			// 
			this.txtShCounty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShCounty.BackColor = System.Drawing.Color.Transparent;
			this.txtShCounty.Enabled = false;
			this.txtShCounty.ForeColor = System.Drawing.Color.Black;
			this.txtShCounty.Location = new System.Drawing.Point(128, 112);
			this.txtShCounty.Name = "txtShCounty";
			this.txtShCounty.Size = new System.Drawing.Size(456, 21);
			this.txtShCounty.TabIndex = 7;
			// 
			// txtShCountry
			// 
			this.txtShCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShCountry.BackColor = System.Drawing.Color.Transparent;
			this.txtShCountry.Enabled = false;
			this.txtShCountry.ForeColor = System.Drawing.Color.Black;
			this.txtShCountry.Location = new System.Drawing.Point(128, 144);
			this.txtShCountry.Name = "txtShCountry";
			this.txtShCountry.Size = new System.Drawing.Size(456, 21);
			this.txtShCountry.TabIndex = 9;
			// 
			// txtShPostCode
			// 
			this.txtShPostCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShPostCode.BackColor = System.Drawing.Color.Transparent;
			this.txtShPostCode.Enabled = false;
			this.txtShPostCode.ForeColor = System.Drawing.Color.Black;
			this.txtShPostCode.Location = new System.Drawing.Point(128, 176);
			this.txtShPostCode.Name = "txtShPostCode";
			this.txtShPostCode.Size = new System.Drawing.Size(456, 21);
			this.txtShPostCode.TabIndex = 11;
			// 
			// lblShPostCode
			// 
			this.lblShPostCode.AutoSize = true;
			this.lblShPostCode.BackColor = System.Drawing.Color.Transparent;
			this.lblShPostCode.Location = new System.Drawing.Point(13, 176);
			this.lblShPostCode.Name = "lblShPostCode";
			this.lblShPostCode.Size = new System.Drawing.Size(53, 17);
			this.lblShPostCode.TabIndex = 10;
			this.lblShPostCode.Text = "Post code";
			// 
			// lblShCountry
			// 
			this.lblShCountry.AutoSize = true;
			this.lblShCountry.BackColor = System.Drawing.Color.Transparent;
			this.lblShCountry.Location = new System.Drawing.Point(13, 144);
			this.lblShCountry.Name = "lblShCountry";
			this.lblShCountry.Size = new System.Drawing.Size(43, 17);
			this.lblShCountry.TabIndex = 8;
			this.lblShCountry.Text = "Country";
			// 
			// lblShCounty
			// 
			this.lblShCounty.AutoSize = true;
			this.lblShCounty.BackColor = System.Drawing.Color.Transparent;
			this.lblShCounty.Location = new System.Drawing.Point(14, 112);
			this.lblShCounty.Name = "lblShCounty";
			this.lblShCounty.Size = new System.Drawing.Size(39, 17);
			this.lblShCounty.TabIndex = 6;
			this.lblShCounty.Text = "County";
			// 
			// lblShTown
			// 
			this.lblShTown.AutoSize = true;
			this.lblShTown.BackColor = System.Drawing.Color.Transparent;
			this.lblShTown.Location = new System.Drawing.Point(14, 80);
			this.lblShTown.Name = "lblShTown";
			this.lblShTown.Size = new System.Drawing.Size(32, 17);
			this.lblShTown.TabIndex = 4;
			this.lblShTown.Text = "Town";
			// 
			// lblShAddr1
			// 
			this.lblShAddr1.AutoSize = true;
			this.lblShAddr1.BackColor = System.Drawing.Color.Transparent;
			this.lblShAddr1.Location = new System.Drawing.Point(16, 16);
			this.lblShAddr1.Name = "lblShAddr1";
			this.lblShAddr1.Size = new System.Drawing.Size(74, 17);
			this.lblShAddr1.TabIndex = 0;
			this.lblShAddr1.Text = "Address line 1";
			// 
			// lblShAddr2
			// 
			this.lblShAddr2.AutoSize = true;
			this.lblShAddr2.BackColor = System.Drawing.Color.Transparent;
			this.lblShAddr2.Location = new System.Drawing.Point(16, 48);
			this.lblShAddr2.Name = "lblShAddr2";
			this.lblShAddr2.Size = new System.Drawing.Size(74, 17);
			this.lblShAddr2.TabIndex = 2;
			this.lblShAddr2.Text = "Address line 2";
			// 
			// cmbStatus
			// 
			this.cmbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbStatus.BorderStyle = Janus.Windows.UI.BorderStyle.FixedSingle;
			this.cmbStatus.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbStatus.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbStatus.Location = new System.Drawing.Point(128, 16);
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Size = new System.Drawing.Size(456, 21);
			this.cmbStatus.TabIndex = 1;
			this.cmbStatus.UseThemes = false;
			// 
			// txtShippingType
			// 
			this.txtShippingType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShippingType.BackColor = System.Drawing.Color.Transparent;
			this.txtShippingType.Enabled = false;
			this.txtShippingType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtShippingType.ForeColor = System.Drawing.Color.Black;
			this.txtShippingType.Location = new System.Drawing.Point(128, 176);
			this.txtShippingType.Name = "txtShippingType";
			this.txtShippingType.Size = new System.Drawing.Size(456, 21);
			this.txtShippingType.TabIndex = 9;
			// 
			// cmbPmMethod
			// 
			this.cmbPmMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPmMethod.BorderStyle = Janus.Windows.UI.BorderStyle.FixedSingle;
			this.cmbPmMethod.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbPmMethod.DropListFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cmbPmMethod.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbPmMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cmbPmMethod.Location = new System.Drawing.Point(128, 94);
			this.cmbPmMethod.Name = "cmbPmMethod";
			this.cmbPmMethod.Size = new System.Drawing.Size(454, 21);
			this.cmbPmMethod.Sorted = true;
			this.cmbPmMethod.TabIndex = 44;
			this.cmbPmMethod.UseThemes = false;
			this.cmbPmMethod.Visible = false;
			// 
			// txtTrRef
			// 
			this.txtTrRef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTrRef.BackColor = System.Drawing.Color.Transparent;
			this.txtTrRef.Enabled = false;
			this.txtTrRef.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtTrRef.ForeColor = System.Drawing.Color.Black;
			this.txtTrRef.Location = new System.Drawing.Point(128, 224);
			this.txtTrRef.Name = "txtTrRef";
			this.txtTrRef.Size = new System.Drawing.Size(456, 21);
			this.txtTrRef.TabIndex = 11;
			this.txtTrRef.Visible = false;
			// 
			// lxtPaumProv
			// 
			this.lxtPaumProv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lxtPaumProv.BackColor = System.Drawing.Color.Transparent;
			this.lxtPaumProv.Enabled = false;
			this.lxtPaumProv.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lxtPaumProv.ForeColor = System.Drawing.Color.Black;
			this.lxtPaumProv.Location = new System.Drawing.Point(128, 136);
			this.lxtPaumProv.Name = "lxtPaumProv";
			this.lxtPaumProv.Size = new System.Drawing.Size(448, 21);
			this.lxtPaumProv.TabIndex = 7;
			// 
			// lblPaumProv
			// 
			this.lblPaumProv.AutoSize = true;
			this.lblPaumProv.BackColor = System.Drawing.Color.Transparent;
			this.lblPaumProv.Location = new System.Drawing.Point(14, 136);
			this.lblPaumProv.Name = "lblPaumProv";
			this.lblPaumProv.Size = new System.Drawing.Size(92, 17);
			this.lblPaumProv.TabIndex = 6;
			this.lblPaumProv.Text = "Payment Provider";
			// 
			// lblPaymentMtd
			// 
			this.lblPaymentMtd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPaymentMtd.BackColor = System.Drawing.Color.Transparent;
			this.lblPaymentMtd.Enabled = false;
			this.lblPaymentMtd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPaymentMtd.ForeColor = System.Drawing.Color.Black;
			this.lblPaymentMtd.Location = new System.Drawing.Point(128, 96);
			this.lblPaymentMtd.Name = "lblPaymentMtd";
			this.lblPaymentMtd.Size = new System.Drawing.Size(456, 21);
			this.lblPaymentMtd.TabIndex = 5;
			// 
			// uiTabPage5
			// 
			this.uiTabPage5.Controls.Add(this.grdTotals);
			this.uiTabPage5.Controls.Add(this.panel1);
			this.uiTabPage5.Controls.Add(this.panel3);
			this.uiTabPage5.Controls.Add(this.splContent);
			this.uiTabPage5.Controls.Add(this.tunedGrid1);
			this.uiTabPage5.Controls.Add(this.panel2);
			this.uiTabPage5.Location = new System.Drawing.Point(1, 22);
			this.uiTabPage5.Name = "uiTabPage5";
			this.uiTabPage5.Size = new System.Drawing.Size(596, 567);
			this.uiTabPage5.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTabPage5.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.uiTabPage5.TabIndex = 6;
			this.uiTabPage5.Text = "Products and Totals";
			// 
			// grdTotals
			// 
			this.grdTotals.BackColor = System.Drawing.Color.White;
			this.grdTotals.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdTotals.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.grdTotals.Location = new System.Drawing.Point(0, 360);
			this.grdTotals.Name = "grdTotals";
			this.grdTotals.SelectedRow = null;
			this.grdTotals.Size = new System.Drawing.Size(596, 207);
			this.grdTotals.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.panel1.Controls.Add(this.label2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.DockPadding.All = 1;
			this.panel1.Location = new System.Drawing.Point(0, 322);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(596, 38);
			this.panel1.TabIndex = 28;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.label2.Location = new System.Drawing.Point(8, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 22);
			this.label2.TabIndex = 0;
			this.label2.Text = "Totals";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 282);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(596, 40);
			this.panel3.TabIndex = 3;
			// 
			// splContent
			// 
			this.splContent.BackColor = System.Drawing.Color.White;
			this.splContent.Dock = System.Windows.Forms.DockStyle.Top;
			this.splContent.Location = new System.Drawing.Point(0, 280);
			this.splContent.MinExtra = 250;
			this.splContent.MinSize = 250;
			this.splContent.Name = "splContent";
			this.splContent.Size = new System.Drawing.Size(596, 2);
			this.splContent.TabIndex = 27;
			this.splContent.TabStop = false;
			// 
			// tunedGrid1
			// 
			this.tunedGrid1.BackColor = System.Drawing.Color.White;
			this.tunedGrid1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tunedGrid1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.tunedGrid1.Location = new System.Drawing.Point(0, 32);
			this.tunedGrid1.Name = "tunedGrid1";
			this.tunedGrid1.SelectedRow = null;
			this.tunedGrid1.Size = new System.Drawing.Size(596, 248);
			this.tunedGrid1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.DockPadding.All = 1;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(596, 32);
			this.panel2.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Products";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OrderEditor
			// 
			this.Name = "OrderEditor";
			this.SelectedTabIndex = 3;
			this.Size = new System.Drawing.Size(600, 632);
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).EndInit();
			this.tbcControls.ResumeLayout(false);
			this.tbpCommon.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			this.uiTabPage2.ResumeLayout(false);
			this.uiTabPage4.ResumeLayout(false);
			this.uiTabPage5.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Sets up every binding after the base bindings. Display-only labels receive Text
		/// bindings, while txtNote, cmbStatus, cmbPmMethod and cbxAggree are the input controls.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls ();
			
			// Common page
			this.BindMember(txtNote, "Text", "Note");
			// Items are bound before SelectedValue so the selected state has a list entry to
			// match.
			this.BindListProperty(cmbStatus, "Items", "AllOrderState", this.orderStateFormatter);
			this.BindMember(cmbStatus, "SelectedValue", "State");

			this.BindListProperty(cmbPmMethod, "Items", "AllPaymentMethods", this.paymentMethodFormatter);
			this.BindMember(cmbPmMethod, "SelectedValue", "SelectedPaymentMethod");
			this.BindMember(lblPaymentMtd, "Text", "SelectedPaymentMethodName");
			// The combo and lblPaymentMtd sit at nearly the same spot. AllowEditPaymentMethod and
			// ReadOnlyInfoPaymentMethod decide which of the two is shown.
			this.BindMember(cmbPmMethod, "Visible", "AllowEditPaymentMethod");
			// Reads Visible right after binding it, so the Text binding is added only if the combo
			// is visible at this moment.
			if (cmbPmMethod.Visible)
				this.BindMember(cmbPmMethod, "Text", "SelectedPaymentMethodName");
			this.BindMember(lblPaymentMtd, "Visible", "ReadOnlyInfoPaymentMethod");
			
			this.BindMember(txtShippingType, "Text", "ShippingMethodName");
			this.BindMember(txtTrRef, "Text", "PaymentTransaction");
			// Customer page
			this.BindMember(txtCustName, "Text", "CustomerFullName");
			this.BindMember(txtCustCompName, "Text", "CustomerCompanyName");
			this.BindMember(txtFirstName, "Text", "CustomerFirstName");
			this.BindMember(txtlastName, "Text", "CustomerLastName");
			this.BindMember(txtAddress1, "Text", "CustomerAddressLine1");
			this.BindMember(txtAddress2, "Text", "CustomerAddressLine2");
			this.BindMember(txtTown, "Text", "CustomerTown");
			this.BindMember(txtCounty, "Text", "CustomerCounty");
			this.BindMember(txtCountry, "Text", "CustomerCountry");
			this.BindMember(txtPostCode, "Text", "CustomerPostCode");
            this.BindMember(txtPhone, "Text", "CustomerPhone");
			this.BindMember(txtFax, "Text", "CustomerFax");
			this.BindMember(txtEMail, "LinkText", "CustomerEMail");
			// Binds the link's click as well as its text, so clicking the address goes to the
			// source's SendEMail member.
			this.BindMember(txtEMail, "LinkClicked", "SendEMail");
			this.BindMember(txtCustNote, "Text", "CustomerNote");
			this.BindMember(cbxAggree, "Checked", "CustomerAgreedFlag");
			// Products page
			this.BindMember(this, "ProductsData", "ProductsData");
			// Totals page
			this.BindMember(this, "TotalsData", "TotalsData");
			// Sh. Address
			this.BindMember(this.txtShAddress1, "Text", "ShippingAddressLine1");
			this.BindMember(this.txtShAddress2, "Text", "ShippingAddressLine2");
			this.BindMember(this.txtShTown, "Text", "ShippingTown");
			this.BindMember(this.txtShCounty, "Text", "ShippingCounty");
			this.BindMember(this.txtShCountry, "Text", "ShippingCountry");
			this.BindMember(this.txtShPostCode, "Text", "ShippingPostCode");

			// IsNew flag
			this.BindMember(this, "IsNew");
			// The delivery-address page appears or hides according to DeliveryAddressTabVisible.
			this.BindMember(this.uiTabPage4, "TabVisible", "DeliveryAddressTabVisible");
			this.BindMember(this.lxtPaumProv, "Text", "SecureServiceProviderName");
			// Leaves the flag false once all bindings are in place.
			this.isNew = false;
		}

		public bool IsNew
		{
			set { this.isNew = value; }
			get { return this.isNew; }
		}

		/// <summary>
		/// Loads the products table into tunedGrid1 and rebuilds its columns from the table's
		/// schema.
		/// </summary>
		public System.Data.DataTable ProductsData
		{
			set 
			{ 
				this.tunedGrid1.grdData.DataSource = value;
				this.tunedGrid1.grdData.RetrieveStructure();

				int fieldCounter = 0;
				foreach(Janus.Windows.GridEX.GridEXColumn column in this.tunedGrid1.grdData.RootTable.Columns)
				{
					// Builds a lower-case key from the table key and the column key, for example
					// "products.price" for table "Products" and column "Price".
					string rsKey = string.Format("{0}.{1}", 
						this.tunedGrid1.grdData.RootTable.Key.ToLower(), column.Key.ToLower());
					string rsValue = ResourceMgr.GetRS(this.GetType(), rsKey);
					// GetRS is treated as returning the key unchanged when there is no resource. A
					// column with a resource takes it as its caption and is shown; a column
					// without one keeps its caption and is hidden.
					column.Caption = rsValue != rsKey ? rsValue : column.Caption;
					column.Visible = rsValue != rsKey;

					// The same key plus ".format", for example "products.price.format", gives an
					// optional format string. When it is absent, the format is left empty.
					rsKey += ".format";
					string rsFormatValue = ResourceMgr.GetRS(this.GetType(), rsKey);
					column.FormatString = rsFormatValue != rsKey ? rsFormatValue : "";

					if(column.Visible)
						fieldCounter++;
				}


			}
			get { return (System.Data.DataTable)this.tunedGrid1.grdData.DataSource; }
		}

		/// <summary>
		/// Loads the totals table into grdTotals. Because RetrieveStructure rebuilds the columns,
		/// sorting and stored filters are cleared after it.
		/// </summary>
		public System.Data.DataTable TotalsData
		{
			set 
			{ 
				this.grdTotals.grdData.DataSource = value;
				this.grdTotals.grdData.RetrieveStructure();
				this.grdTotals.grdData.RootTable.SortKeys.Clear();
				this.grdTotals.grdData.RootTable.StoredFilters.Clear();
				// Styling is applied only to tables with more than two columns. Such tables must
				// have "Total Name", "Total Value" and "Sort Order" columns, because they are
				// looked up by name. Tables with one or two columns are shown as loaded.
				if(this.grdTotals.grdData.RootTable.Columns.Count > 2)
				{
					this.grdTotals.grdData.RootTable.UseGroupCondition = true;
					this.grdTotals.grdData.RootTable.GroupCondition.Column = this.grdTotals.grdData.RootTable.Columns["Total Name"];
					this.grdTotals.grdData.RootTable.GroupCondition.ConditionOperator = ConditionOperator.Equal;
					this.grdTotals.grdData.RootTable.GroupCondition.Value1 = true;
					this.grdTotals.grdData.RootTable.GroupCondition.FormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;

					// Shows the row whose Total Name equals "Grand Total" in bold. The next
					// condition bolds rows whose Total Name equals true, which matches the group
					// condition above.
					GridEXFormatCondition condition = new GridEXFormatCondition(this.grdTotals.grdData.RootTable.Columns["Total Name"], ConditionOperator.Equal, "Grand Total");
					condition.FormatStyle.FontBold = TriState.True;
					this.grdTotals.grdData.RootTable.FormatConditions.Add(condition);

					condition = new GridEXFormatCondition(this.grdTotals.grdData.RootTable.Columns["Total Name"], ConditionOperator.Equal, true);
					condition.FormatStyle.FontBold = TriState.True;
					this.grdTotals.grdData.RootTable.FormatConditions.Add(condition);

					// "n2" shows two decimals with group separators, so 1234.5 appears as 1,234.50
					// in a culture that uses commas.
					this.grdTotals.grdData.RootTable.Columns["Total Value"].FormatString = "n2";
					// Rows are ordered by ascending Sort Order, and that column is then hidden, so
					// it sets the order without being displayed.
					this.grdTotals.grdData.RootTable.SortKeys.Add(new GridEXSortKey(this.grdTotals.grdData.RootTable.Columns["Sort Order"], Janus.Windows.GridEX.SortOrder.Ascending));
					this.grdTotals.grdData.RootTable.Columns["Sort Order"].Visible = false;

				}

			}
			get { return (System.Data.DataTable)this.grdTotals.grdData.DataSource; }
		}
		#region ==========  Member functions  ==========
		/// <summary>
		/// Both layout overrides have empty bodies, so this editor neither saves nor restores any
		/// layout.
		/// </summary>
		protected override void SaveLayout()
		{
		}
		protected override void RestoreLayout()
		{
		}
		#endregion ========  End of Member functions  ==========
	}
}
