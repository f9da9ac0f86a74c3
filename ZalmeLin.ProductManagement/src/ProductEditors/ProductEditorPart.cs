/*
 * Provides a tabbed editor for one product row, built on the framework's row editor. The
 * constructor builds the controls, sets up the tabs and hooks grid and list events. BindControls
 * then links each control, or a property of this class, to a model member named by string.
 * Properties such as AllCategory, SelectedShippings, ProductOptions and ComponentsInProduct
 * convert between control contents and the values the binder moves. The tax list and the media
 * editor are separate child parts: they are registered by name and placed into dedicated panels by
 * Install. Selecting a single related product makes it the current component, and the quantity and
 * price-rule handlers write back to that object.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Navigation;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.Binding.ControlsRender;
using NLog;

namespace ZalmeLin.ProductManagement.ProductEditors
{
	/// <summary>
	/// Implements ITaskUiContext through Install, which receives the task UI whose child parts this
	/// editor hosts.
	/// </summary>
	public class ProductEditorPart : BaseRowEditorWithTab, ITaskUiContext
	{
		protected System.Windows.Forms.Label lblName;
		protected Janus.Windows.UI.Tab.UITabPage tbpPictures;
		protected Janus.Windows.UI.Tab.UITabPage tbpOptions;
		protected Janus.Windows.UI.Tab.UITabPage tbpShipping;
		protected Janus.Windows.UI.Tab.UITabPage tbpTaxes;
		protected System.Windows.Forms.Label lblCategory;
		protected Janus.Windows.EditControls.UIComboBox cmbCategory;
		protected Janus.Windows.EditControls.UIComboBox cmbBrand;
		protected System.Windows.Forms.Label lblBrand;
		protected System.Windows.Forms.Label lblMeasureUnit;
		protected Janus.Windows.EditControls.UIComboBox cmbMeasureUnit;
		protected System.Windows.Forms.Label lblQuantity;
		protected System.Windows.Forms.Label lblWeight;
		protected Janus.Windows.GridEX.EditControls.NumericEditBox numWeight;
		protected System.Windows.Forms.Label lblDeliveryTime;
		protected Janus.Windows.GridEX.EditControls.IntegerUpDown intDeliveryTime;
		protected System.Windows.Forms.Label lblPrice;
		protected Janus.Windows.UI.Tab.UITabPage tbpShortDescription;
		protected Janus.Windows.UI.Tab.UITabPage tbpFeaturedDescription;
		protected Janus.Windows.EditControls.UICheckBox cbxShowOnWeb;
		protected ZalmeLin.ProductManagement.DualListFrame uctShippings;
		protected Janus.Windows.GridEX.EditControls.IntegerUpDown intQuantity;
		protected Janus.Windows.GridEX.EditControls.NumericEditBox numPrice;
		private Janus.Windows.UI.Tab.UITabPage tbpMonitoring;
		protected Janus.Windows.EditControls.UICheckBox cbxIsMonitoredItem;
		protected System.Windows.Forms.Label lblMinQuantityInStock;
		private ZalmeLin.HtmlEditor.HtmlEditorControl hteFeaturedDescription;
		protected Janus.Windows.GridEX.EditControls.EditBox txtName;
		protected Janus.Windows.EditControls.UIButton butDeleteOption;
		protected Janus.Windows.EditControls.UIButton butEditOption;
		private System.Windows.Forms.Panel pnlAll;
		private System.Windows.Forms.Panel pnlQuantAndRule;
		protected Janus.Windows.EditControls.UIComboBox cmbPriceRule;
		protected System.Windows.Forms.Label lblRul;
		protected System.Windows.Forms.Label lblQuant;
		protected Janus.Windows.GridEX.EditControls.IntegerUpDown udQuant;
		private ZalmeLin.ProductManagement.TreeAndListFrame uctComponents;
		private Janus.Windows.UI.Tab.UITabPage tbpComponents;
		protected Janus.Windows.EditControls.UIComboBox cmbCellingType;
		protected System.Windows.Forms.Label lblSellingType;
		private ZalmeLin.HtmlEditor.HtmlEditorControl hteShortDescription;
		/// <summary>
		/// The one related product picked in the components list; set only when exactly one item is
		/// selected, and written by the quantity and price-rule handlers.
		/// </summary>
		private ZalmeLin.ProductManagement.Product currentComponent;
		private ZalmeLin.ProductManagement.TunedGrid tunedGridOptions;
		private System.Windows.Forms.Panel panel1;
		protected Janus.Windows.EditControls.UIButton butAddOption;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private ZalmeLin.Framework.Navigation.Frame frmOptions;
		/// <summary>
		/// Backing field for NameOfSelectedOption; holds the first column of the focused
		/// options-grid row.
		/// </summary>
		private string nameOfSelectedOption;
		protected System.Windows.Forms.Label lblId;
		protected Janus.Windows.GridEX.EditControls.EditBox txtStockItemId;
		protected System.Windows.Forms.Label lblIntro;
		protected System.Windows.Forms.Label lblBrandTip;
		private System.Windows.Forms.Panel panel3;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Panel pnlCtrl;
		protected Janus.Windows.GridEX.EditControls.IntegerUpDown intMinQuantityInStock;
		private System.Windows.Forms.Panel pnMonitorStockLevel;
		private Janus.Windows.EditControls.UIRadioButton rbMonitoringUseOverride;
		private Janus.Windows.EditControls.UIRadioButton rbMonitoringUseDafult;
		private ZalmeLin.Framework.Components.LinkLabelEx lnkMoveUp;
		private ZalmeLin.Framework.Components.LinkLabelEx lnkMoveDown;
		private System.Windows.Forms.Panel pnlTaxListPlace;
		protected Janus.Windows.EditControls.UICheckBox cbxForSale;
		private ZalmeLin.Framework.Components.RadioButtonGroup rbgStockMonitoring;
		private ProductOption selectedOption;
		private System.Windows.Forms.Panel pnlMediaContent;
		/// <summary>
		/// Becomes true the first time the related-products selection changes; nothing in this
		/// class sets it back to false.
		/// </summary>
		private bool listChanged;

		public event EventHandler SelectedTaxesChanged;

		public event EventHandler SelectedShippingsChanged;

		public event EventHandler SelectedImageChanged;

		public event EventHandler SelectedImageIndexChanged;

		public event EventHandler SelectedImageImageSizeChanged;

		public event EventHandler NameOfSelectedOptionChanged;

		public event EventHandler ComponentsInProductChanged;

		private System.ComponentModel.IContainer components = null;
		private IItemsCollectionFormatter productsFormatter =
			new ObjectToListViewItemFormatter(new ProductListProductRender(), true);
		/// <summary>
		/// Serves both the brand item list and the brand selection binding, so the "not selected"
		/// placeholder set in BindControls applies to both.
		/// </summary>
		protected IItemsCollectionFormatter brandDisplayFormatter =
			new ObjectToUiComboBoxItemFormatter(true);
		protected IItemsCollectionFormatter measureUnitDisplayFormatter =
			new ObjectToUiComboBoxItemFormatter(true);
		private ZalmeLin.ProductManagement.Product product = null;

		#region View's constructor
		/// <summary>
		/// Order matters: controls must exist before InitTabs and before the grid and list view
		/// events can be hooked.
		/// </summary>
		public ProductEditorPart()
		{
			InitializeComponent();

			this.InitTabs();

			// Changing the focused option row updates NameOfSelectedOption through
			// grdData_SelectionChanged.
			this.tunedGridOptions.grdData.SelectionChanged +=
				new EventHandler(grdData_SelectionChanged);
			// List view selection decides whether the quantity and price-rule panel is enabled and
			// which product it edits.
			this.uctComponents.ListView.SelectedIndexChanged +=
				new EventHandler(uctComponentsListView_SelectedIndexChanged);
			// Turns the shipping list buttons back on after InitializeComponent set them hidden.
			FixDotNetBugs(); 
			//stock monitoring is false on initial add product, user can choose to monitor stock levels
			cbxIsMonitoredItem.Checked = false; 
			// Replaces the Indeterminate state set in InitializeComponent with a plain two-state
			// unchecked box.
			cbxIsMonitoredItem.ThreeState = false;
			cbxIsMonitoredItem.CheckState = System.Windows.Forms.CheckState.Unchecked;
		}

		/// <summary>
		/// Calls the base first, then makes the four add/remove buttons of the delivery dual list
		/// visible.
		/// </summary>
		protected override void  FixDotNetBugs()
		{
			base.FixDotNetBugs();

			this.uctShippings.BtnAddAllVisible = true;
			this.uctShippings.BtnAddVisible = true;
			this.uctShippings.BtnRemoveAllVisible = true;
			this.uctShippings.BtnRemoveVisible = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Il codice generato da Progettazione dell'interfaccia Windows
		/// <summary>
		/// Builds every control and places tbpCommon first, then eight further tabs. It hides the
		/// Delivery tab and hides and disables the related-product quantity panel. Input limits set
		/// here: name 128 characters, id 50, weight with 3 decimals, delivery time up to 365, stock
		/// quantities up to 32767.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductEditorPart));
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.tbpShortDescription = new Janus.Windows.UI.Tab.UITabPage();
			this.hteShortDescription = new ZalmeLin.HtmlEditor.HtmlEditorControl();
			this.tbpFeaturedDescription = new Janus.Windows.UI.Tab.UITabPage();
			this.hteFeaturedDescription = new ZalmeLin.HtmlEditor.HtmlEditorControl();
			this.tbpPictures = new Janus.Windows.UI.Tab.UITabPage();
			this.pnlMediaContent = new System.Windows.Forms.Panel();
			this.tbpOptions = new Janus.Windows.UI.Tab.UITabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.butAddOption = new Janus.Windows.EditControls.UIButton();
			this.butEditOption = new Janus.Windows.EditControls.UIButton();
			this.butDeleteOption = new Janus.Windows.EditControls.UIButton();
			this.tunedGridOptions = new ZalmeLin.ProductManagement.TunedGrid();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lnkMoveUp = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.lnkMoveDown = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.label1 = new System.Windows.Forms.Label();
			this.tbpShipping = new Janus.Windows.UI.Tab.UITabPage();
			this.uctShippings = new ZalmeLin.ProductManagement.DualListFrame();
			this.tbpTaxes = new Janus.Windows.UI.Tab.UITabPage();
			this.pnlCtrl = new System.Windows.Forms.Panel();
			this.pnlTaxListPlace = new System.Windows.Forms.Panel();
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblCategory = new System.Windows.Forms.Label();
			this.cmbCategory = new Janus.Windows.EditControls.UIComboBox();
			this.cmbBrand = new Janus.Windows.EditControls.UIComboBox();
			this.lblBrand = new System.Windows.Forms.Label();
			this.lblMeasureUnit = new System.Windows.Forms.Label();
			this.cmbMeasureUnit = new Janus.Windows.EditControls.UIComboBox();
			this.lblQuantity = new System.Windows.Forms.Label();
			this.lblWeight = new System.Windows.Forms.Label();
			this.numWeight = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.lblDeliveryTime = new System.Windows.Forms.Label();
			this.intDeliveryTime = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			this.lblPrice = new System.Windows.Forms.Label();
			this.numPrice = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.cbxShowOnWeb = new Janus.Windows.EditControls.UICheckBox();
			this.intQuantity = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			this.tbpMonitoring = new Janus.Windows.UI.Tab.UITabPage();
			this.pnMonitorStockLevel = new System.Windows.Forms.Panel();
			this.rbMonitoringUseOverride = new Janus.Windows.EditControls.UIRadioButton();
			this.rbMonitoringUseDafult = new Janus.Windows.EditControls.UIRadioButton();
			this.intMinQuantityInStock = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			this.lblMinQuantityInStock = new System.Windows.Forms.Label();
			this.cbxIsMonitoredItem = new Janus.Windows.EditControls.UICheckBox();
			this.tbpComponents = new Janus.Windows.UI.Tab.UITabPage();
			this.pnlAll = new System.Windows.Forms.Panel();
			this.uctComponents = new ZalmeLin.ProductManagement.TreeAndListFrame();
			this.pnlQuantAndRule = new System.Windows.Forms.Panel();
			this.cmbPriceRule = new Janus.Windows.EditControls.UIComboBox();
			this.lblRul = new System.Windows.Forms.Label();
			this.lblQuant = new System.Windows.Forms.Label();
			this.udQuant = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			this.cmbCellingType = new Janus.Windows.EditControls.UIComboBox();
			this.lblSellingType = new System.Windows.Forms.Label();
			this.lblId = new System.Windows.Forms.Label();
			this.txtStockItemId = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblIntro = new System.Windows.Forms.Label();
			this.lblBrandTip = new System.Windows.Forms.Label();
			this.cbxForSale = new Janus.Windows.EditControls.UICheckBox();
			this.rbgStockMonitoring = new ZalmeLin.Framework.Components.RadioButtonGroup(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).BeginInit();
			this.tbcControls.SuspendLayout();
			this.tbpCommon.SuspendLayout();
			this.pnlControls.SuspendLayout();
			this.tbpShortDescription.SuspendLayout();
			this.tbpFeaturedDescription.SuspendLayout();
			this.tbpPictures.SuspendLayout();
			this.tbpOptions.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tbpShipping.SuspendLayout();
			this.tbpTaxes.SuspendLayout();
			this.pnlCtrl.SuspendLayout();
			this.tbpMonitoring.SuspendLayout();
			this.pnMonitorStockLevel.SuspendLayout();
			this.tbpComponents.SuspendLayout();
			this.pnlAll.SuspendLayout();
			this.pnlQuantAndRule.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbcControls
			// 
			this.tbcControls.Controls.Add(this.tbpFeaturedDescription);
			this.tbcControls.Controls.Add(this.tbpShortDescription);
			this.tbcControls.Controls.Add(this.tbpPictures);
			this.tbcControls.Controls.Add(this.tbpOptions);
			this.tbcControls.Controls.Add(this.tbpMonitoring);
			this.tbcControls.Controls.Add(this.tbpShipping);
			this.tbcControls.Controls.Add(this.tbpTaxes);
			this.tbcControls.Controls.Add(this.tbpComponents);
			this.tbcControls.Name = "tbcControls";
			this.tbcControls.Size = new System.Drawing.Size(672, 482);
			this.tbcControls.TabIndex = 0;
			this.tbcControls.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
																						this.tbpFeaturedDescription,
																						this.tbpShortDescription,
																						this.tbpPictures,
																						this.tbpOptions,
																						this.tbpMonitoring,
																						this.tbpShipping,
																						this.tbpTaxes,
																						this.tbpComponents});
			this.tbcControls.Controls.SetChildIndex(this.tbpComponents, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpTaxes, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpShipping, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpMonitoring, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpOptions, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpPictures, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpShortDescription, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpFeaturedDescription, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpCommon, 0);
			// 
			// TabPageControl1
			// 
			this.tbpCommon.Controls.Add(this.cbxForSale);
			this.tbpCommon.Controls.Add(this.lblIntro);
			this.tbpCommon.Controls.Add(this.lblSellingType);
			this.tbpCommon.Controls.Add(this.lblPrice);
			this.tbpCommon.Controls.Add(this.lblDeliveryTime);
			this.tbpCommon.Controls.Add(this.lblWeight);
			this.tbpCommon.Controls.Add(this.lblQuantity);
			this.tbpCommon.Controls.Add(this.lblMeasureUnit);
			this.tbpCommon.Controls.Add(this.lblBrand);
			this.tbpCommon.Controls.Add(this.lblCategory);
			this.tbpCommon.Controls.Add(this.lblName);
			this.tbpCommon.Controls.Add(this.lblId);
			this.tbpCommon.Controls.Add(this.lblBrandTip);
			this.tbpCommon.Controls.Add(this.cmbCellingType);
			this.tbpCommon.Controls.Add(this.intQuantity);
			this.tbpCommon.Controls.Add(this.cbxShowOnWeb);
			this.tbpCommon.Controls.Add(this.numPrice);
			this.tbpCommon.Controls.Add(this.intDeliveryTime);
			this.tbpCommon.Controls.Add(this.numWeight);
			this.tbpCommon.Controls.Add(this.cmbMeasureUnit);
			this.tbpCommon.Controls.Add(this.cmbBrand);
			this.tbpCommon.Controls.Add(this.cmbCategory);
			this.tbpCommon.Controls.Add(this.txtName);
			this.tbpCommon.Controls.Add(this.txtStockItemId);
			this.tbpCommon.Name = "tbpCommon";
			this.tbpCommon.Size = new System.Drawing.Size(670, 459);
			this.tbpCommon.TabIndex = 0;
			// 
			// pnlControls
			// 
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(672, 482);
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(16, 106);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(75, 17);
			this.lblName.TabIndex = 4;
			this.lblName.Text = "Product Name";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ToolkitThemedEditBorder;
			this.txtName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtName.Location = new System.Drawing.Point(152, 104);
			this.txtName.MaxLength = 128;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(498, 21);
			this.txtName.TabIndex = 5;
			this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// tbpShortDescription
			// 
			this.tbpShortDescription.Controls.Add(this.hteShortDescription);
			this.tbpShortDescription.Location = new System.Drawing.Point(1, 22);
			this.tbpShortDescription.Name = "tbpShortDescription";
			this.tbpShortDescription.Size = new System.Drawing.Size(670, 459);
			this.tbpShortDescription.TabIndex = 1;
			this.tbpShortDescription.Text = "Short Description";
			// 
			// hteShortDescription
			// 
			this.hteShortDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hteShortDescription.HtmlText = "";

			this.hteShortDescription.Location = new System.Drawing.Point(0, 0);
			this.hteShortDescription.Name = "hteShortDescription";
			this.hteShortDescription.Size = new System.Drawing.Size(670, 422);
			this.hteShortDescription.TabIndex = 17;
			// 
			// tbpFeaturedDescription
			// 
			this.tbpFeaturedDescription.Controls.Add(this.hteFeaturedDescription);
			this.tbpFeaturedDescription.Location = new System.Drawing.Point(1, 22);
			this.tbpFeaturedDescription.Name = "tbpFeaturedDescription";
			this.tbpFeaturedDescription.Size = new System.Drawing.Size(670, 459);
			this.tbpFeaturedDescription.TabIndex = 3;
			this.tbpFeaturedDescription.Text = "Featured Description";
			// 
			// hteFeaturedDescription
			// 
			this.hteFeaturedDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hteFeaturedDescription.HtmlText = "";

			this.hteFeaturedDescription.Location = new System.Drawing.Point(0, 0);
			this.hteFeaturedDescription.Name = "hteFeaturedDescription";
			this.hteFeaturedDescription.Size = new System.Drawing.Size(670, 422);
			this.hteFeaturedDescription.TabIndex = 16;
			// 
			// tbpPictures
			// 
			this.tbpPictures.Controls.Add(this.pnlMediaContent);
			this.tbpPictures.Location = new System.Drawing.Point(1, 22);
			this.tbpPictures.Name = "tbpPictures";
			this.tbpPictures.Size = new System.Drawing.Size(670, 459);
			this.tbpPictures.TabIndex = 2;
			this.tbpPictures.Text = "Images";
			// 
			// pnlMediaContent
			// 
			this.pnlMediaContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMediaContent.Location = new System.Drawing.Point(0, 0);
			this.pnlMediaContent.Name = "pnlMediaContent";
			this.pnlMediaContent.Size = new System.Drawing.Size(670, 459);
			this.pnlMediaContent.TabIndex = 2;
			// 
			// tbpOptions
			// 
			this.tbpOptions.Controls.Add(this.panel1);
			this.tbpOptions.Controls.Add(this.tunedGridOptions);
			this.tbpOptions.Controls.Add(this.panel3);
			this.tbpOptions.Controls.Add(this.panel2);
			this.tbpOptions.Location = new System.Drawing.Point(1, 22);
			this.tbpOptions.Name = "tbpOptions";
			this.tbpOptions.Size = new System.Drawing.Size(670, 459);
			this.tbpOptions.TabIndex = 4;
			this.tbpOptions.Text = "Options";
			this.tbpOptions.SizeChanged += new System.EventHandler(this.tbpOptions_SizeChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.panel1.Controls.Add(this.butAddOption);
			this.panel1.Controls.Add(this.butEditOption);
			this.panel1.Controls.Add(this.butDeleteOption);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 377);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(670, 48);
			this.panel1.TabIndex = 20;
			// 
			// butAddOption
			// 
		    this.butAddOption.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butAddOption.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butAddOption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butAddOption.Location = new System.Drawing.Point(16, 12);
			this.butAddOption.Name = "butAddOption";
			this.butAddOption.ShowFocusRectangle = false;
			this.butAddOption.Size = new System.Drawing.Size(120, 24);
			this.butAddOption.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butAddOption.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butAddOption.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butAddOption.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butAddOption.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butAddOption.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butAddOption.TabIndex = 19;
			this.butAddOption.Text = "New Option";
			this.butAddOption.UseThemes = false;
			// 
			// butEditOption
			// 
			this.butEditOption.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butEditOption.Enabled = false;
			this.butEditOption.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butEditOption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butEditOption.Location = new System.Drawing.Point(160, 12);
			this.butEditOption.Name = "butEditOption";
			this.butEditOption.ShowFocusRectangle = false;
			this.butEditOption.Size = new System.Drawing.Size(120, 24);
			this.butEditOption.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butEditOption.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butEditOption.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butEditOption.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butEditOption.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butEditOption.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butEditOption.TabIndex = 18;
			this.butEditOption.Text = "Edit Option";
			this.butEditOption.UseThemes = false;
			// 
			// butDeleteOption
			// 
			this.butDeleteOption.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butDeleteOption.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butDeleteOption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butDeleteOption.Location = new System.Drawing.Point(304, 12);
			this.butDeleteOption.Name = "butDeleteOption";
			this.butDeleteOption.ShowFocusRectangle = false;
			this.butDeleteOption.Size = new System.Drawing.Size(120, 24);
			this.butDeleteOption.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butDeleteOption.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butDeleteOption.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butDeleteOption.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butDeleteOption.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butDeleteOption.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butDeleteOption.TabIndex = 17;
			this.butDeleteOption.Text = "Delete Option";
			this.butDeleteOption.UseThemes = false;
			// 
			// tunedGridOptions
			// 
			this.tunedGridOptions.BackColor = System.Drawing.Color.White;
			this.tunedGridOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.tunedGridOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.tunedGridOptions.Location = new System.Drawing.Point(0, 64);
			this.tunedGridOptions.Name = "tunedGridOptions";
			this.tunedGridOptions.SelectedRow = null;
			this.tunedGridOptions.Size = new System.Drawing.Size(670, 313);
			this.tunedGridOptions.TabIndex = 19;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label2);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 32);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(670, 32);
			this.panel3.TabIndex = 22;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(630, 17);
			this.label2.TabIndex = 22;
			this.label2.Text = "Use options to display additional information related to the product, such as cho" +
				"ice of colours and other such optional extras.";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.panel2.Controls.Add(this.lnkMoveUp);
			this.panel2.Controls.Add(this.lnkMoveDown);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.DockPadding.All = 1;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(670, 32);
			this.panel2.TabIndex = 21;
			// 
			// lnkMoveUp
			// 
			this.lnkMoveUp.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkMoveUp.AutoSize = true;
			this.lnkMoveUp.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(68)), ((System.Byte)(107)));
			this.lnkMoveUp.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.lnkMoveUp.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("lnkMoveUp.Image")));
			this.lnkMoveUp.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lnkMoveUp.ImageSize = new System.Drawing.Size(16, 16);
			this.lnkMoveUp.ImageTextSpacing = 3;
			this.lnkMoveUp.LinkArea = new System.Windows.Forms.LinkArea(0, 7);
			this.lnkMoveUp.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lnkMoveUp.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lnkMoveUp.LinkText = "Move Up";
			this.lnkMoveUp.Location = new System.Drawing.Point(482, 8);
			this.lnkMoveUp.Name = "lnkMoveUp";
			this.lnkMoveUp.Size = new System.Drawing.Size(68, 17);
			this.lnkMoveUp.TabIndex = 7;
			this.lnkMoveUp.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.lnkMoveUp.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// lnkMoveDown
			// 
			this.lnkMoveDown.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkMoveDown.AutoSize = true;
			this.lnkMoveDown.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(68)), ((System.Byte)(107)));
			this.lnkMoveDown.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.lnkMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("lnkMoveDown.Image")));
			this.lnkMoveDown.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lnkMoveDown.ImageSize = new System.Drawing.Size(16, 16);
			this.lnkMoveDown.ImageTextSpacing = 3;
			this.lnkMoveDown.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
			this.lnkMoveDown.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lnkMoveDown.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lnkMoveDown.LinkText = "Move Down";
			this.lnkMoveDown.Location = new System.Drawing.Point(570, 8);
			this.lnkMoveDown.Name = "lnkMoveDown";
			this.lnkMoveDown.Size = new System.Drawing.Size(83, 17);
			this.lnkMoveDown.TabIndex = 8;
			this.lnkMoveDown.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.lnkMoveDown.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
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
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Product Option List";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbpShipping
			// 
			this.tbpShipping.Controls.Add(this.uctShippings);
			this.tbpShipping.Location = new System.Drawing.Point(1, 22);
			this.tbpShipping.Name = "tbpShipping";
			this.tbpShipping.Size = new System.Drawing.Size(636, 495);
			this.tbpShipping.TabIndex = 5;
			this.tbpShipping.TabVisible = false;
			this.tbpShipping.Text = "Delivery";
			// 
			// uctShippings
			// 
			this.uctShippings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.uctShippings.AvailableImageIndex = -1;
			this.uctShippings.AvailableItems = new object[0];
			this.uctShippings.AvailableListCaption = "Available";
			this.uctShippings.AvailableListCaptionBackColor = System.Drawing.Color.White;
			this.uctShippings.AvailableListCaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.uctShippings.AvailableSorting = System.Windows.Forms.SortOrder.Ascending;
			this.uctShippings.BtnAddAllVisible = false;
			this.uctShippings.BtnAddVisible = false;
			this.uctShippings.BtnRemoveAllVisible = false;
			this.uctShippings.BtnRemoveVisible = false;
			this.uctShippings.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.uctShippings.CaptionHeight = 16;
			this.uctShippings.CaptionTextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.uctShippings.Images = null;
			this.uctShippings.Location = new System.Drawing.Point(14, 8);
			this.uctShippings.Name = "uctShippings";
			this.uctShippings.SelectedImageIndex = -1;
			this.uctShippings.SelectedItems = new object[0];
			this.uctShippings.SelectedListCaption = "Selected";
			this.uctShippings.SelectedListCaptionBackColor = System.Drawing.Color.White;
			this.uctShippings.SelectedListCaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.uctShippings.SelectedSorting = System.Windows.Forms.SortOrder.Ascending;
			this.uctShippings.Size = new System.Drawing.Size(608, 432);
			this.uctShippings.TabIndex = 3;
			// 
			// tbpTaxes
			// 
			this.tbpTaxes.Controls.Add(this.pnlCtrl);
			this.tbpTaxes.Location = new System.Drawing.Point(1, 22);
			this.tbpTaxes.Name = "tbpTaxes";
			this.tbpTaxes.Size = new System.Drawing.Size(670, 459);
			this.tbpTaxes.TabIndex = 6;
			this.tbpTaxes.Text = "Taxes";
			this.tbpTaxes.SizeChanged += new System.EventHandler(this.tbpTaxes_SizeChanged);
			// 
			// pnlCtrl
			// 
			this.pnlCtrl.Controls.Add(this.pnlTaxListPlace);
			this.pnlCtrl.Controls.Add(this.lblInfo);
			this.pnlCtrl.Location = new System.Drawing.Point(16, 16);
			this.pnlCtrl.Name = "pnlCtrl";
			this.pnlCtrl.Size = new System.Drawing.Size(608, 432);
			this.pnlCtrl.TabIndex = 24;
			// 
			// pnlTaxListPlace
			// 
			this.pnlTaxListPlace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTaxListPlace.Location = new System.Drawing.Point(0, 48);
			this.pnlTaxListPlace.Name = "pnlTaxListPlace";
			this.pnlTaxListPlace.Size = new System.Drawing.Size(608, 384);
			this.pnlTaxListPlace.TabIndex = 24;
			// 
			// lblInfo
			// 
			this.lblInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo.Location = new System.Drawing.Point(0, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(608, 48);
			this.lblInfo.TabIndex = 23;
			this.lblInfo.Text = "If you require Tax to be calculated for product purchases, please select the Tax " +
				"to be used.  To add new Taxes go to Settings.  A tax is linked to a region, e.g " +
				"VAT is already set-up to link with the UK.  You can change tax settings to suit " +
				"your business.";
			// 
			// lblCategory
			// 
			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new System.Drawing.Point(16, 42);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(82, 17);
			this.lblCategory.TabIndex = 0;
			this.lblCategory.Text = "Select Category";
			// 
			// cmbCategory
			// 
			this.cmbCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbCategory.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbCategory.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbCategory.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbCategory.Location = new System.Drawing.Point(152, 40);
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(498, 21);
			this.cmbCategory.TabIndex = 1;
			this.cmbCategory.UseThemes = false;
			// 
			// cmbBrand
			// 
			this.cmbBrand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbBrand.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbBrand.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbBrand.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbBrand.Location = new System.Drawing.Point(152, 136);
			this.cmbBrand.Name = "cmbBrand";
			this.cmbBrand.Size = new System.Drawing.Size(498, 21);
			this.cmbBrand.TabIndex = 7;
			this.cmbBrand.UseThemes = false;
			// 
			// lblBrand
			// 
			this.lblBrand.AutoSize = true;
			this.lblBrand.Location = new System.Drawing.Point(16, 138);
			this.lblBrand.Name = "lblBrand";
			this.lblBrand.Size = new System.Drawing.Size(67, 17);
			this.lblBrand.TabIndex = 6;
			this.lblBrand.Text = "Select Brand";
			// 
			// lblMeasureUnit
			// 
			this.lblMeasureUnit.AutoSize = true;
			this.lblMeasureUnit.Location = new System.Drawing.Point(352, 232);
			this.lblMeasureUnit.Name = "lblMeasureUnit";
			this.lblMeasureUnit.Size = new System.Drawing.Size(70, 17);
			this.lblMeasureUnit.TabIndex = 8;
			this.lblMeasureUnit.Text = "Measure Unit";
			this.lblMeasureUnit.Visible = false;
			// 
			// cmbMeasureUnit
			// 
			this.cmbMeasureUnit.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbMeasureUnit.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbMeasureUnit.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbMeasureUnit.Location = new System.Drawing.Point(480, 232);
			this.cmbMeasureUnit.Name = "cmbMeasureUnit";
			this.cmbMeasureUnit.Size = new System.Drawing.Size(144, 21);
			this.cmbMeasureUnit.TabIndex = 9;
			this.cmbMeasureUnit.UseThemes = false;
			this.cmbMeasureUnit.Visible = false;
			// 
			// lblQuantity
			// 
			this.lblQuantity.AutoSize = true;
			this.lblQuantity.Location = new System.Drawing.Point(16, 168);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size = new System.Drawing.Size(77, 17);
			this.lblQuantity.TabIndex = 10;
			this.lblQuantity.Text = "Stock Quantity";
			// 
			// lblWeight
			// 
			this.lblWeight.AutoSize = true;
			this.lblWeight.Location = new System.Drawing.Point(16, 200);
			this.lblWeight.Name = "lblWeight";
			this.lblWeight.Size = new System.Drawing.Size(63, 17);
			this.lblWeight.TabIndex = 12;
			this.lblWeight.Text = "Weight (kg)";
			// 
			// numWeight
			// 
			this.numWeight.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numWeight.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numWeight.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numWeight.DecimalDigits = 3;
			this.numWeight.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numWeight.Location = new System.Drawing.Point(152, 200);
			this.numWeight.MaxLength = 8;
			this.numWeight.Name = "numWeight";
			this.numWeight.Size = new System.Drawing.Size(144, 21);
			this.numWeight.TabIndex = 13;
			this.numWeight.Text = "0.000";
			this.numWeight.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.numWeight.Value = 0;
			this.numWeight.ValueType = Janus.Windows.GridEX.NumericEditValueType.Double;
			//
			// lblDeliveryTime
			// 
			this.lblDeliveryTime.AutoSize = true;
			this.lblDeliveryTime.Location = new System.Drawing.Point(16, 232);
			this.lblDeliveryTime.Name = "lblDeliveryTime";
			this.lblDeliveryTime.Size = new System.Drawing.Size(108, 17);
			this.lblDeliveryTime.TabIndex = 14;
			this.lblDeliveryTime.Text = "Delivery Time (days)";
			// 
			// intDeliveryTime
			// 
			this.intDeliveryTime.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.intDeliveryTime.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.intDeliveryTime.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.intDeliveryTime.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.intDeliveryTime.Location = new System.Drawing.Point(152, 232);
			this.intDeliveryTime.Maximum = 365;
			this.intDeliveryTime.MaxLength = 3;
			this.intDeliveryTime.Name = "intDeliveryTime";
			this.intDeliveryTime.Size = new System.Drawing.Size(144, 21);
			this.intDeliveryTime.TabIndex = 15;
			this.intDeliveryTime.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblPrice
			// 
			this.lblPrice.AutoSize = true;
			this.lblPrice.Location = new System.Drawing.Point(16, 264);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(64, 17);
			this.lblPrice.TabIndex = 16;
			this.lblPrice.Text = "Online Price";
			// 
			// numPrice
			// 
			this.numPrice.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numPrice.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numPrice.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numPrice.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numPrice.Location = new System.Drawing.Point(152, 264);
			this.numPrice.MaxLength = 13;
			this.numPrice.Name = "numPrice";
			this.numPrice.Size = new System.Drawing.Size(144, 21);
			this.numPrice.TabIndex = 17;
			this.numPrice.Text = "0.00";
			this.numPrice.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			Janus.Windows.GridEX.EditControls.NumericEditBox defaultPrice = this.numPrice;
			int[] priceBits = new int[4];
			defaultPrice.Value = new decimal( priceBits );
			// 
			// cbxShowOnWeb
			// 
			this.cbxShowOnWeb.Location = new System.Drawing.Point(152, 296);
			this.cbxShowOnWeb.Name = "cbxShowOnWeb";
			this.cbxShowOnWeb.Size = new System.Drawing.Size(344, 23);
			this.cbxShowOnWeb.TabIndex = 18;
			this.cbxShowOnWeb.Text = "Show On Web";
			// 
			// intQuantity
			// 
			this.intQuantity.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.intQuantity.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.intQuantity.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.intQuantity.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.intQuantity.Location = new System.Drawing.Point(152, 168);
			this.intQuantity.Maximum = 32767;
			this.intQuantity.MaxLength = 5;
			this.intQuantity.Name = "intQuantity";
			this.intQuantity.Size = new System.Drawing.Size(144, 21);
			this.intQuantity.TabIndex = 11;
			this.intQuantity.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// tbpMonitoring
			// 
			this.tbpMonitoring.Controls.Add(this.pnMonitorStockLevel);
			this.tbpMonitoring.Controls.Add(this.intMinQuantityInStock);
			this.tbpMonitoring.Controls.Add(this.lblMinQuantityInStock);
			this.tbpMonitoring.Controls.Add(this.cbxIsMonitoredItem);
			this.tbpMonitoring.Location = new System.Drawing.Point(1, 22);
			this.tbpMonitoring.Name = "tbpMonitoring";
			this.tbpMonitoring.Size = new System.Drawing.Size(670, 459);
			this.tbpMonitoring.TabIndex = 0;
			this.tbpMonitoring.Text = "Stock Control";
			// 
			// pnMonitorStockLevel
			// 
			this.pnMonitorStockLevel.Controls.Add(this.rbMonitoringUseOverride);
			this.pnMonitorStockLevel.Controls.Add(this.rbMonitoringUseDafult);
			this.pnMonitorStockLevel.Location = new System.Drawing.Point(8, 8);
			this.pnMonitorStockLevel.Name = "pnMonitorStockLevel";
			this.pnMonitorStockLevel.Size = new System.Drawing.Size(608, 64);
			this.pnMonitorStockLevel.TabIndex = 3;
			// 
			// rbMonitoringUseOverride
			// 
			this.rbMonitoringUseOverride.Location = new System.Drawing.Point(0, 32);
			this.rbMonitoringUseOverride.Name = "rbMonitoringUseOverride";
			this.rbMonitoringUseOverride.Size = new System.Drawing.Size(488, 24);
			this.rbMonitoringUseOverride.TabIndex = 1;
			this.rbMonitoringUseOverride.Text = "Override default stock monitoring settings for this product";
			// 
			// rbMonitoringUseDafult
			// 
			this.rbMonitoringUseDafult.Location = new System.Drawing.Point(0, 8);
			this.rbMonitoringUseDafult.Name = "rbMonitoringUseDafult";
			this.rbMonitoringUseDafult.Size = new System.Drawing.Size(472, 16);
			this.rbMonitoringUseDafult.TabIndex = 0;
			this.rbMonitoringUseDafult.Text = "Use default stock monitoring settings";
			// 
			// intMinQuantityInStock
			// 
			this.intMinQuantityInStock.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.intMinQuantityInStock.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.intMinQuantityInStock.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.intMinQuantityInStock.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.intMinQuantityInStock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.intMinQuantityInStock.Location = new System.Drawing.Point(184, 112);
			this.intMinQuantityInStock.Maximum = 32767;
			this.intMinQuantityInStock.MaxLength = 5;
			this.intMinQuantityInStock.Name = "intMinQuantityInStock";
			this.intMinQuantityInStock.Size = new System.Drawing.Size(95, 21);
			this.intMinQuantityInStock.TabIndex = 2;
			this.intMinQuantityInStock.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblMinQuantityInStock
			// 
			this.lblMinQuantityInStock.AutoSize = true;
			this.lblMinQuantityInStock.Location = new System.Drawing.Point(8, 112);
			this.lblMinQuantityInStock.Name = "lblMinQuantityInStock";
			this.lblMinQuantityInStock.Size = new System.Drawing.Size(99, 17);
			this.lblMinQuantityInStock.TabIndex = 1;
			this.lblMinQuantityInStock.Text = "Lowest Stock Level";
			// 
			// cbxIsMonitoredItem
			// 
			this.cbxIsMonitoredItem.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.cbxIsMonitoredItem.IndeterminatedValue = 2;
			this.cbxIsMonitoredItem.Location = new System.Drawing.Point(8, 80);
			this.cbxIsMonitoredItem.Name = "cbxIsMonitoredItem";
			this.cbxIsMonitoredItem.Size = new System.Drawing.Size(632, 23);
			this.cbxIsMonitoredItem.TabIndex = 0;
			this.cbxIsMonitoredItem.Text = "Enable stock monitoring for the product. You will be alerted by email when the st" +
				"ock level reaches the level specified.";
			// 
			// tbpComponents
			// 
			this.tbpComponents.Controls.Add(this.pnlAll);
			this.tbpComponents.Location = new System.Drawing.Point(1, 22);
			this.tbpComponents.Name = "tbpComponents";
			this.tbpComponents.Size = new System.Drawing.Size(668, 457);
			this.tbpComponents.TabIndex = 8;
			this.tbpComponents.Text = "Related Products";
			// 
			// pnlAll
			// 
			this.pnlAll.Controls.Add(this.uctComponents);
			this.pnlAll.Controls.Add(this.pnlQuantAndRule);
			this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAll.DockPadding.All = 15;
			this.pnlAll.Location = new System.Drawing.Point(0, 0);
			this.pnlAll.Name = "pnlAll";
			this.pnlAll.Size = new System.Drawing.Size(668, 457);
			this.pnlAll.TabIndex = 0;
			// 
			// uctComponents
			// 
			this.uctComponents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.uctComponents.AvailableListCaption = "Products";
			this.uctComponents.AvailableListCaptionBackColor = System.Drawing.Color.White;
			this.uctComponents.AvailableListCaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.uctComponents.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.uctComponents.CaptionHeight = 16;
			this.uctComponents.CaptionTextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.uctComponents.LazyReading = true;
			this.uctComponents.Location = new System.Drawing.Point(15, 15);
			this.uctComponents.Name = "uctComponents";
			this.uctComponents.SelectedItems = new object[0];
			this.uctComponents.SelectedListCaption = "Related Products";
			this.uctComponents.SelectedListCaptionBackColor = System.Drawing.Color.White;
			this.uctComponents.SelectedListCaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.uctComponents.Size = new System.Drawing.Size(642, 425);
			this.uctComponents.TabIndex = 0;
			// 
			// pnlQuantAndRule
			// 
			this.pnlQuantAndRule.BackColor = System.Drawing.SystemColors.Window;
			this.pnlQuantAndRule.Controls.Add(this.cmbPriceRule);
			this.pnlQuantAndRule.Controls.Add(this.lblRul);
			this.pnlQuantAndRule.Controls.Add(this.lblQuant);
			this.pnlQuantAndRule.Controls.Add(this.udQuant);
			this.pnlQuantAndRule.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlQuantAndRule.Enabled = false;
			this.pnlQuantAndRule.Location = new System.Drawing.Point(15, 434);
			this.pnlQuantAndRule.Name = "pnlQuantAndRule";
			this.pnlQuantAndRule.Size = new System.Drawing.Size(638, 8);
			this.pnlQuantAndRule.TabIndex = 1;
			this.pnlQuantAndRule.Visible = false;
			// 
			// cmbPriceRule
			// 
			this.cmbPriceRule.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbPriceRule.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbPriceRule.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbPriceRule.Location = new System.Drawing.Point(96, 24);
			this.cmbPriceRule.Name = "cmbPriceRule";
			this.cmbPriceRule.Size = new System.Drawing.Size(200, 21);
			this.cmbPriceRule.TabIndex = 25;
			this.cmbPriceRule.UseThemes = false;
			this.cmbPriceRule.Visible = false;
			this.cmbPriceRule.SelectedValueChanged += new System.EventHandler(this.cmbPriceRule_SelectedValueChanged);
			// 
			// lblRul
			// 
			this.lblRul.AutoSize = true;
			this.lblRul.Location = new System.Drawing.Point(16, 24);
			this.lblRul.Name = "lblRul";
			this.lblRul.Size = new System.Drawing.Size(51, 17);
			this.lblRul.TabIndex = 24;
			this.lblRul.Text = "Price rule";
			this.lblRul.Visible = false;
			// 
			// lblQuant
			// 
			this.lblQuant.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.lblQuant.AutoSize = true;
			this.lblQuant.Location = new System.Drawing.Point(364, -43);
			this.lblQuant.Name = "lblQuant";
			this.lblQuant.Size = new System.Drawing.Size(101, 17);
			this.lblQuant.TabIndex = 0;
			this.lblQuant.Text = "Quantity in Product";
			// 
			// udQuant
			// 
			this.udQuant.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.udQuant.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.udQuant.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.udQuant.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.udQuant.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.udQuant.Location = new System.Drawing.Point(476, -48);
			this.udQuant.Maximum = 999999999;
			this.udQuant.Name = "udQuant";
			this.udQuant.Size = new System.Drawing.Size(160, 21);
			this.udQuant.TabIndex = 1;
			this.udQuant.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.udQuant.ValueChanged += new System.EventHandler(this.udQuant_ValueChanged);
			// 
			// cmbCellingType
			// 
			this.cmbCellingType.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbCellingType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbCellingType.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.cmbCellingType.Location = new System.Drawing.Point(448, 400);
			this.cmbCellingType.Name = "cmbCellingType";
			this.cmbCellingType.Size = new System.Drawing.Size(144, 21);
			this.cmbCellingType.TabIndex = 20;
			this.cmbCellingType.UseThemes = false;
			this.cmbCellingType.Visible = false;
			// 
			// lblSellingType
			// 
			this.lblSellingType.AutoSize = true;
			this.lblSellingType.Location = new System.Drawing.Point(320, 402);
			this.lblSellingType.Name = "lblSellingType";
			this.lblSellingType.Size = new System.Drawing.Size(99, 17);
			this.lblSellingType.TabIndex = 19;
			this.lblSellingType.Text = "ProductSellingType";
			this.lblSellingType.Visible = false;
			// 
			// lblId
			// 
			this.lblId.AutoSize = true;
			this.lblId.BackColor = System.Drawing.Color.White;
			this.lblId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblId.Location = new System.Drawing.Point(16, 74);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(56, 17);
			this.lblId.TabIndex = 2;
			this.lblId.Text = "Product Id";
			// 
			// txtStockItemId
			// 
			this.txtStockItemId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtStockItemId.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtStockItemId.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtStockItemId.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtStockItemId.ButtonFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtStockItemId.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ToolkitThemedEditBorder;
			this.txtStockItemId.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtStockItemId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtStockItemId.Location = new System.Drawing.Point(152, 72);
			this.txtStockItemId.MaxLength = 50;
			this.txtStockItemId.Name = "txtStockItemId";
			this.txtStockItemId.Size = new System.Drawing.Size(498, 21);
			this.txtStockItemId.TabIndex = 3;
			this.txtStockItemId.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblIntro
			// 
			this.lblIntro.AutoSize = true;
			this.lblIntro.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIntro.Location = new System.Drawing.Point(16, 12);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(192, 17);
			this.lblIntro.TabIndex = 21;
			this.lblIntro.Text = "Please enter the product details here.";
			// 
			// lblBrandTip
			// 
			this.lblBrandTip.AutoSize = true;
			this.lblBrandTip.BackColor = System.Drawing.Color.Transparent;
			this.lblBrandTip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblBrandTip.Location = new System.Drawing.Point(32, 424);
			this.lblBrandTip.Name = "lblBrandTip";
			this.lblBrandTip.Size = new System.Drawing.Size(229, 17);
			this.lblBrandTip.TabIndex = 21;
			this.lblBrandTip.Text = "Tip: To create a Brand, please go to Settings";
			this.lblBrandTip.Visible = false;
			// 
			// cbxForSale
			// 
			this.cbxForSale.Location = new System.Drawing.Point(152, 328);
			this.cbxForSale.Name = "cbxForSale";
			this.cbxForSale.Size = new System.Drawing.Size(336, 23);
			this.cbxForSale.TabIndex = 22;
			this.cbxForSale.Text = "Product For Sale";
			// 
			// ProductEditorPart
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(600, 500);
			this.Name = "ProductEditorPart";
			this.SelectedTabIndex = 3;
			this.Size = new System.Drawing.Size(672, 560);
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).EndInit();
			this.tbcControls.ResumeLayout(false);
			this.tbpCommon.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			this.tbpShortDescription.ResumeLayout(false);
			this.tbpFeaturedDescription.ResumeLayout(false);
			this.tbpPictures.ResumeLayout(false);
			this.tbpOptions.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tbpShipping.ResumeLayout(false);
			this.tbpTaxes.ResumeLayout(false);
			this.pnlCtrl.ResumeLayout(false);
			this.tbpMonitoring.ResumeLayout(false);
			this.pnMonitorStockLevel.ResumeLayout(false);
			this.tbpComponents.ResumeLayout(false);
			this.pnlAll.ResumeLayout(false);
			this.pnlQuantAndRule.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region Places of the editor's child tasks
		/// <summary>
		/// The product's tax list and its pictures editor (tasks started with the product editor)
		/// show in the Taxes and Images tabs.
		/// </summary>
		protected override void RegistryTargetUis()
		{
			// Inherited targets are registered before the two places specific to this editor.
			base.RegistryTargetUis();
			// These names must match the part keys looked up in Install.
			RegistryTargetUi("ProductTaxEditPart", pnlTaxListPlace);
			RegistryTargetUi("ProductMediaContentEditor", pnlMediaContent);
		}
		#endregion
		#region Model's binder
		/// <summary>
		/// Clears brand selection and items before rebinding, so the list binding refills the combo
		/// from the current model.
		/// </summary>
		protected override void BindControls()
		{
			this.cmbBrand.SelectedValue = null;
			this.cmbBrand.Items.Clear();

			this.uctShippings.AvailableListCaption = "Available Delivery";
			this.uctShippings.SelectedListCaption = "Applicable Delivery";

			base.BindControls();

			// Calculated properties
			this.BindMember(this, "AllCategory");
			// AllCategory, bound just before, fills cmbCategory's items, so the selected category
			// is matched among them.
			this.BindMember(this.cmbCategory, "SelectedValue", "Category");

			// --- Part control Info tab page ---
			this.BindMember(this.txtStockItemId, "Text", "StockItemId");
			this.BindMember(this.txtName, "Text", "Name");
			// Adds a placeholder entry so the brand combo can show that no brand is chosen.
			this.brandDisplayFormatter.HasNotSelectedItem = true;
			this.brandDisplayFormatter.NotSelectedItemValue =
				Brand.GetNotSelected();
			// The brand list flows only from model to control; only the selected item is written
			// back.
			this.BindListProperty(this.cmbBrand, "Items", "AllBrand",
				brandDisplayFormatter, PropertyBindingFlags.TransfersModelToControl);
			this.BindProperty(this.cmbBrand, "SelectedItem",
				"Brand", brandDisplayFormatter);
			this.measureUnitDisplayFormatter.HasNotSelectedItem = true;
			this.measureUnitDisplayFormatter.NotSelectedItemValue =
				MeasureUnit.GetNotSelected();
			this.BindListProperty(this.cmbMeasureUnit, "Items", "AllMeasureUnit",
				measureUnitDisplayFormatter, PropertyBindingFlags.TransfersModelToControl);
			this.BindProperty(this.cmbMeasureUnit, "SelectedItem",
				"MeasureUnit", measureUnitDisplayFormatter);
			this.BindMember(this.intQuantity, "Value", "Quantity");
			this.BindMember(this.numWeight, "Value", "Weight");
			this.BindMember(this.intDeliveryTime, "Value", "DeliveryTime");
			this.BindMember(this.numPrice, "Value", "Price");
			this.BindMember(this.cbxShowOnWeb, "Checked", "ShowOnWeb");
			this.BindMember(this.cbxForSale, "Checked", "ForSale");
			// The For Sale box can be changed only while the model's ShowOnWeb is true.
			this.BindMember(this.cbxForSale, "Enabled", "ShowOnWeb");

			// --- Part control Descriptions tab page ---
			this.BindMember(this.hteShortDescription,
				"HtmlEditorConfiguration");
			this.BindMember(this.hteShortDescription, "HtmlText",
				"ShortDescription");
			this.BindMember(this.hteFeaturedDescription,
				"HtmlEditorConfiguration");
			this.BindMember(this.hteFeaturedDescription, "HtmlText",
				"FeatureDescription");

			// --- Product Shipping ---
			this.BindProperty(this, "AvaliableShippings",
				"AvaliableShippings", PropertyBindingFlags.TransfersModelToControl);
			// Moving items between the delivery lists raises SelectedShippingsChanged through
			// OnSelectedShippingsChanged.
			this.BindMember(this, "SelectedShippings", "SelectedShippings");
			this.uctShippings.OnSelectedObjectListChanged +=
				new System.EventHandler(this.OnSelectedShippingsChanged);

			// --- Part control Options tab page ---
			this.BindMember(this.butEditOption, "Click", "EditSelectedOption");
			// Edit and Delete share the OptionOperationsAllowed flag; the Click bindings link the
			// buttons to model members of the given names.
			this.BindMember(this.butEditOption, "Enabled", "OptionOperationsAllowed");
			this.BindMember(this.butDeleteOption, "Click", "RemoveSelectedOption");
			this.BindMember(this.butDeleteOption, "Enabled", "OptionOperationsAllowed");
			this.BindMember(this.butAddOption, "Click", "AddOption");
			this.BindMember(this, "ProductOptions");
			this.BindMember(this, "NameOfSelectedOption");

			// Rebuilds the radio group each bind so it holds exactly two buttons, tagged true for
			// default and false for override, which map to UseDefaultStockMonitoring.
			this.rbgStockMonitoring.Clear();
			this.rbgStockMonitoring.NullChosenTag = true;
			this.rbgStockMonitoring.Add(this.rbMonitoringUseDafult, true);
			this.rbgStockMonitoring.Add(this.rbMonitoringUseOverride, false);
			this.BindMember(this.rbgStockMonitoring, "ChosenTag",
				"UseDefaultStockMonitoring");
			this.BindMember(this.cbxIsMonitoredItem, "Checked",
				"StockMonitoringEnabled");
			this.BindMember(this.cbxIsMonitoredItem, "Enabled",
				"StockMonitoringEnabledAvaliable");
			this.BindMember(this.intMinQuantityInStock, "Value",
				"MinQuantityInStock");
			this.BindMember(this.intMinQuantityInStock, "Enabled",
				"MinQuantityInStockAvaliable");

			// --- Related Products Tab ---
			this.BindMember(this, "Product", "Product");
			IItemsCollectionFormatter productAllListFormatter =
				new ObjectToTreeNodeItemFormatter(new CategoryProductRender(Product), true);
			// Empties the related-products list before ComponentsInProduct is bound.
			this.uctComponents.ListView.Clear();
			this.BindMember(this, "ComponentsInProduct");
			this.BindListProperty(this.uctComponents.TreeView, "Nodes", "Categories",
				productAllListFormatter);
			this.uctComponents.SelectedObjectListChanged += 
				new EventHandler(uctComponents_SelectedObjectListChanged);
			this.BindMember(this, "AllProductComponentPriceRules", "AllProductComponentPriceRules");
			// The control property name and the model member name differ here.
			this.BindMember(this, "AllCellingType", "AllProdructSellingTypes");
			this.BindMember(this.cmbCellingType, "SelectedValue", "ProductSellingType");
			this.BindMember(this.lnkMoveUp, "LinkClicked", "OptionMoveUp");
			this.BindMember(this.lnkMoveDown, "LinkClicked", "OptionMoveDown");
			this.BindMember(this, "SelectedOption");
		}
		#endregion
		#region ListView

		// The currently selected ListView
		public IList ComponentsInProduct
		{
			// Returns a new ArrayList, so callers changing it do not alter the control's
			// selection.
			get
			{
				return new ArrayList(this.uctComponents.SelectedItems);	
			}
			set
			{
				// The value must be an ArrayList whose elements are all Product; another element
				// type makes ToArray throw an InvalidCastException, and a null value fails on the
				// ToArray call.
				ArrayList componentsInProduct =  (ArrayList)value;
				Product[] selected = (Product[])componentsInProduct.ToArray(typeof(Product));
				this.uctComponents.SelectedItems = selected;
			}
		}

		public bool ListChanged
		{
			get { return listChanged; }
			set { listChanged = value; }
		}

		/// <summary>
		/// Notifies subscribers first, then records that the related-products list changed.
		/// </summary>
		private void uctComponents_SelectedObjectListChanged(object sender, EventArgs e)
		{
			if(ComponentsInProductChanged!=null)
				ComponentsInProductChanged(this, EventArgs.Empty);

			ListChanged = true;
		}
		#endregion
		#region Product
		public Product Product
		{
			get { return product; }
			set { product = value; }
		}
		#endregion
		#region Category combobox
		/// <summary>
		/// Reads and replaces the items of the category combo through WinUtils.
		/// </summary>
		public object[] AllCategory
		{
			get
			{
				return WinUtils.GetObjectsFromCombobox(this.cmbCategory);
			}
			set
			{
				WinUtils.AddObjectsToCombobox(this.cmbCategory, value);
			}
		}
		#endregion
		#region Taxes property
		/// <summary>
		/// Adapts the EventHandler signature to the parameterless raiser.
		/// </summary>
		public void OnSelectedTaxesChanged(object sender, EventArgs e)
		{
			OnSelectedTaxesChanged();
		}

		public void OnSelectedTaxesChanged()
		{
			if(SelectedTaxesChanged != null)
				SelectedTaxesChanged(this, EventArgs.Empty);
		}
		#endregion
		#region Shippings property
		/// <summary>
		/// Bound model-to-control only, so the available list is filled from the model and never
		/// read back by the binder.
		/// </summary>
		public object[] AvaliableShippings
		{
			get
			{
				return this.uctShippings.AvailableItems;
			}
			set
			{
				this.uctShippings.AvailableItems = value;
			}
		}
		public object[] SelectedShippings
		{
			get
			{
				return this.uctShippings.SelectedItems;
			}
			set
			{
				this.uctShippings.SelectedItems = value;
			}
		}
		/// <summary>
		/// Handler for the dual list's change event, relaying to SelectedShippingsChanged.
		/// </summary>
		public void OnSelectedShippingsChanged(object sender, EventArgs e)
		{
			OnSelectedShippingsChanged();
		}

		public void OnSelectedShippingsChanged()
		{
			if(SelectedShippingsChanged != null)
				SelectedShippingsChanged(this, EventArgs.Empty);
		}
		#endregion
		#region Image property

		public void OnSelectedImageChanged()
		{
			if(SelectedImageChanged != null)
				SelectedImageChanged(this, EventArgs.Empty);
		}

		public void OnSelectedImageIndexChanged()
		{
			if(SelectedImageIndexChanged != null)
				SelectedImageIndexChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Relays an image selection change to SelectedImageChanged.
		/// </summary>
		private void imageListEditor_SelectedItemChanged(object sender, EventArgs e)
		{
			OnSelectedImageChanged();
		}

		public void OnSelectedImageImageSizeChanged()
		{
			if(SelectedImageImageSizeChanged != null)
				SelectedImageImageSizeChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Relays an image type change to SelectedImageImageSizeChanged.
		/// </summary>
		private void mediaEditor_SelectedImageTypeChanged(object sender, EventArgs e)
		{
			OnSelectedImageImageSizeChanged();
		}
		#endregion

		#region Components part

		/// <summary>
		/// The quantity and price-rule panel is enabled only for exactly one selected item; with 0
		/// or 2 items it is disabled and currentComponent keeps its last value.
		/// </summary>
		private void uctComponents_SelectedComponentChanged(object sender,
			SelectedComponentChangedEventArgs e)
		{
			if (e.SelectedItems.Length > 1 ||
				e.SelectedItems.Length == 0)
			{
				this.pnlQuantAndRule.Enabled = false;
				return;
			}
			this.pnlQuantAndRule.Enabled = true;
			// Each list item's Tag carries the Product it shows.
			currentComponent = (Product)e.SelectedItems[0].Tag;
			udQuant.Value = currentComponent.QuantityInProduct;
			cmbPriceRule.SelectedValue = currentComponent.ProductComponentPriceRule;
		}

		private void uctComponentsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Copies the list view's selected collection into an array so it can be passed in the
			// event args.
			ListViewItem[] selectedItems = new ListViewItem[this.uctComponents.ListView.SelectedItems.Count];
			this.uctComponents.ListView.SelectedItems.CopyTo(selectedItems, 0);
			uctComponents_SelectedComponentChanged(sender, new SelectedComponentChangedEventArgs(selectedItems));
		}

		/// <summary>
		/// Writes the quantity into the current component only when it differs from the value
		/// already stored.
		/// </summary>
		private void udQuant_ValueChanged(object sender, EventArgs e)
		{
			if (currentComponent.QuantityInProduct != udQuant.Value)
			{
				currentComponent.QuantityInProduct = udQuant.Value;
			}
		}

		/// <summary>
		/// Stores the selected rule on the current component when it differs from the one held.
		/// </summary>
		private void cmbPriceRule_SelectedValueChanged(object sender, EventArgs e)
		{
			if (currentComponent.ProductComponentPriceRule !=
				cmbPriceRule.SelectedValue)
			{
				currentComponent.
					ProductComponentPriceRule =
						(ProductComponentPriceRule)cmbPriceRule.
							SelectedValue;
			}
		}

		/// <summary>
		/// Fills or reads the price-rule combo through WinUtils.
		/// </summary>
		public object[] AllProductComponentPriceRules
		{
			get
			{
				return WinUtils.GetObjectsFromCombobox(this.cmbPriceRule);
			}
			set
			{
				WinUtils.AddObjectsToCombobox(this.cmbPriceRule, value);
			}
		}
		#endregion
		#region Cell Type part

		/// <summary>
		/// Fills or reads the selling-type combo through WinUtils.
		/// </summary>
		public object[] AllCellingType
		{
			get
			{
				return WinUtils.GetObjectsFromCombobox(this.cmbCellingType);
			}
			set
			{
				WinUtils.AddObjectsToCombobox(this.cmbCellingType, value);
			}
		}
		#endregion
		#region Options part
		/// <summary>
		/// Exposes the options grid's data source as a DataTable.
		/// </summary>
		public DataTable ProductOptions
		{
			get
			{
				return (DataTable)this.tunedGridOptions.grdData.DataSource;
			}
			set
			{
				// A null table is ignored and the grid keeps its previous data.
				if (value == null)
				{
					return;
				}
				
				this.tunedGridOptions.grdData.DataSource = value;
				// Rebuilds the grid columns from the new table's structure.
				this.tunedGridOptions.grdData.RetrieveStructure();
				// Brings NameOfSelectedOption in line with the focused row of the new table.
				this.grdData_SelectionChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Takes column 0 of the focused row as the option name; when no row is focused the name
		/// stays unchanged.
		/// </summary>
		private void grdData_SelectionChanged(object sender, EventArgs e)
		{
			DataRow row = WinUtils.GetFocusedRow(this.tunedGridOptions.grdData);
			if (row != null)
			{
				this.NameOfSelectedOption = (string)row.ItemArray[0];
			}
		}

		/// <summary>
		/// The setter raises NameOfSelectedOptionChanged on every assignment, even when the value
		/// is the same.
		/// </summary>
		public string NameOfSelectedOption
		{
			get
			{
				return nameOfSelectedOption;
			}
			set
			{
				nameOfSelectedOption = value;
				if (this.NameOfSelectedOptionChanged != null)
				{
					this.NameOfSelectedOptionChanged(
						this, EventArgs.Empty);
				}
			}
		}

		public Frame FrmOptions
		{
			get
			{
				return frmOptions;
			}
			set
			{
				frmOptions = value;
			}
		}

		/// <summary>
		/// A non-null option is looked up in the grid by name; a null value is stored without
		/// touching the grid selection.
		/// </summary>
		public ProductOption SelectedOption
		{
			get { return selectedOption; }
			set
			{
				selectedOption = value;
				if (value != null)
				{
					this.FindOptionGridRow(value.Name);
				}
			}
		}

		/// <summary>
		/// Scans all rows, comparing the "Option Title" column with ordinal string equality. Each
		/// match clears the selection and selects that row, so the last match wins: for titles Red,
		/// Blue, Red and the name Red, row 2 ends up selected.
		/// </summary>
		private void FindOptionGridRow(string optionName)
		{
			Janus.Windows.GridEX.GridEX grid = this.tunedGridOptions.grdData;
			for (int i = 0; i < grid.RowCount; i ++)
			{
				DataRow currentRow = WinUtils.GetGridDataRow(grid, i);
				if ((string)currentRow["Option Title"] == optionName)
				{
					grid.SelectedItems.Clear();
					grid.SelectedItems.Add(i);
					this.NameOfSelectedOption = optionName;
				}
			}
		}
		#endregion
		#region Resizing
		/// <summary>
		/// Relays an image index change to SelectedImageIndexChanged.
		/// </summary>
		private void imageListEditor_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectedImageIndexChanged();
		}

		/// <summary>
		/// Keeps the tax panel 100 pixels smaller than the tab in each direction; for example, a
		/// 670x459 tab gives a 570x359 panel.
		/// </summary>
		private void tbpTaxes_SizeChanged(object sender, EventArgs e)
		{
			this.pnlCtrl.Size = new System.Drawing.Size(
				tbpTaxes.ClientRectangle.Width - 100,
				tbpTaxes.ClientRectangle.Height - 100);
		}

		/// <summary>
		/// Only the grid width follows the tab; its height stays as it was.
		/// </summary>
		private void tbpOptions_SizeChanged(object sender, EventArgs e)
		{
			this.tunedGridOptions.Size = new System.Drawing.Size(
				tbpOptions.ClientRectangle.Width,
				this.tunedGridOptions.Size.Height);
		}
		#endregion
		#region Install Tax part and Media Content editor
		/// <summary>
		/// Puts each child part into its panel if the task UI has the part and it is not already
		/// placed there. The panel is emptied first, so it holds only that part. A missing part
		/// leaves its panel untouched.
		/// </summary>
		public void Install(ITaskUi taskUi)
		{
			IUiPart taxPart = taskUi.Parts["ProductTaxEditPart"];
			if (taxPart != null &&
				taxPart.Place != this.pnlTaxListPlace)
			{
				this.pnlTaxListPlace.Controls.Clear();
				taxPart.PlaceIn(pnlTaxListPlace);
			}    
			IUiPart mediaContentPart = taskUi.Parts["ProductMediaContentEditor"];
			if (mediaContentPart != null && 
				mediaContentPart.Place != this.pnlMediaContent)
			{
				this.pnlMediaContent.Controls.Clear();
				mediaContentPart.PlaceIn(pnlMediaContent);
			}
		}
		#endregion

		/// <summary>
		/// Class-wide logger obtained once for this type.
		/// </summary>
		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ProductEditorPart));
	}
}
