/*
 * Runs a step-by-step wizard that creates or edits a special-offer product in the catalogue. There
 * are three forms: a single product at a reduced price, buy some of one product and get another
 * free, or buy some of one product and get another at a discount. Each form has its own sequence
 * of page types, and SetCurrentStep builds the page for the current index by reflection and puts
 * it in the task's center area. The pages read and write the properties here and listen to the
 * change events those setters raise. In edit mode SetUp first reads the existing product's
 * component rows to pick the form and preload its values. On commit a new product row is written
 * with its component rows, images and taxes, the edited product is deleted, and the new row is
 * added to the special offers list.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow.Descriptions;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Gui;

using System.ComponentModel;
using NLog;

namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	/// <summary>
	/// RowAction must be set before SetUp runs, because SetUp reads it to choose between loading an
	/// existing offer and starting a new one.
	/// </summary>
	public class SpecialOfferEditorTask : ZalmeLin.Framework.EditFlow.Task, IEntityEditorTask
	{
		private static NLog.Logger Logger = ZalmeLin.Framework.CommonUtils.LogUtils.GetEnabledLoggerFor(
			typeof (SpecialOfferEditorTask));

		#region EVENT SECTION

		/// <summary>
		/// Raised by the property setters below so the wizard pages can refresh the values they
		/// show; each is raised only when it has subscribers.
		/// </summary>
		public event EventHandler SelectedProductNameChanged;
		public event EventHandler DiscountProductNewPriceChanged;

		public event EventHandler OfferedProduct1NameChanged;
		public event EventHandler OfferedProduct2NameChanged;

		public event EventHandler Offered1CountChanged;
		public event EventHandler Offered2CountChanged;

		public event EventHandler CurrencyOrPercentChanged;
		public event EventHandler BuyCostChanged;

		public event EventHandler Offered2OriginalPriceChanged;
		public event EventHandler Offered2NewPriceChanged;
		public event EventHandler Product2DiscountValueChanged;

		#endregion

		/// <summary>
		/// Set to false by the Prepare...ToEdit methods. The save methods use it to choose between
		/// copying from the picked products and copying from editProduct, and to decide whether
		/// editProduct is deleted.
		/// </summary>
		private bool isCreateNew = true;
		private DiscountType buyDiscountedType = DiscountType.FlatValue;
		/// <summary>
		/// GetNewPrice returns a flat value as the new price itself, so this holds the offer price
		/// rather than an amount taken off.
		/// </summary>
		private double buyFlatValue = 0;
		/// <summary>
		/// Percent taken off the base price; validation keeps it within 0 to 100.
		/// </summary>
		private double buyPersentValue = 0;
		/// <summary>
		/// A value of -1 means no new price has been set, and the DiscountProductNewPrice getter
		/// then falls back to the selected product's current price.
		/// </summary>
		private double discountProductNewPrice = -1;
		private double discountProductOriginalPrice = -1;
		private int currentStep;
		private int offered1Count = 1;
		private int offered2Count = 1;
		private string offeredProduct1Name = "";
		private string offeredProduct2Name = "";
		private double product2DiscountValue = 0;

		/// <summary>
		/// Stays -1 until a Product is picked as the second offered item; the Product2DiscountValue
		/// setter checks for that value.
		/// </summary>
		private double offered2OriginalPrice = -1;
		private double offered2NewPrice = -1;
    private DbRowEntityAction rowAction = DbRowEntityAction.Insert;

		/// <summary>
		/// The page sequence being walked now, indexed by currentStep. SelectedWizardType, the edit
		/// preparation or PagesArray can replace it.
		/// </summary>
		private System.Type[] stepPageTypes;

		/// <summary>
		/// Create sequences start with TypeDiscountPage, where the form is chosen; the ...Edit
		/// variants leave it out because an existing offer's form is fixed.
		/// </summary>
		private System.Type[] buyDiscountedPages =  
			new System.Type[]{
													 typeof(TypeDiscountPage),
													 typeof(ProductsPage),
													 typeof(BuyDiscountedCostPage)
												 };

		private System.Type[] buyDiscountedPagesEdit =  
			new System.Type[]{
													 typeof(ProductsPage),
													 typeof(BuyDiscountedCostPage)
												 };

	
		private System.Type[] buy1AndGet1FreePages  
			= new System.Type[]{
															 typeof(TypeDiscountPage),
															 typeof(Buy1AndGet1FreePage)
														 };

		private System.Type[] buy1AndGet1FreePagesEdit  
			= new System.Type[]{
															 typeof(Buy1AndGet1FreePage)
														 };


		private System.Type[] buy2AndGet1DiscountPages  
			= new System.Type[]{
															 typeof(TypeDiscountPage),
															 typeof(Buy2AndGet1DiscountPage)
														 };

		private System.Type[] buy2AndGet1DiscountPagesEdit  
			= new System.Type[]{
															 typeof(Buy2AndGet1DiscountPage)
														 };

		/// <summary>
		/// Holds the three create sequences in the order BuyDiscounted, Buy1AndGet1Free,
		/// Buy2AndGet1Discount. SelectedWizardType indexes it with the enum's integer value, so
		/// this order must match the WizardType values.
		/// </summary>
		private object[] pagesArray;

		private WizardType selectedWizardType;
		private EntityWithName selectedDiscountProduct;
		private Product editProduct;
		private EntityWithName selectedOffered1;
		private EntityWithName selectedOffered2;
		private ProductImageCollection oldImageCollection;
		/// <summary>
		/// True while edit preparation loads saved values. While it is set, the BuyDiscountedType
		/// setter does not reset the discount values to defaults, and that setter clears it at the
		/// end.
		/// </summary>
		private bool firstInit = false;

    private bool deleteRowIfCancelled = false;
    /// <summary>
    /// Set only in edit mode, to the edit page sequence. SetCurrentStep copies it back into
    /// stepPageTypes on every step, so the sequence cannot change during an edit.
    /// </summary>
    private System.Type[] tempPages = null;
    /// <summary>
    /// Discount value for the BuyDiscounted form: a flat new price or a percent, depending on
    /// buyDiscountedType.
    /// </summary>
    private double buyCost = 0;

		public SpecialOfferEditorTask()
		{
			pagesArray = new object[]
				{
					buyDiscountedPages,
					buy1AndGet1FreePages,
					buy2AndGet1DiscountPages
				};

			// The first page offers BuyDiscounted as chosen, so its pages follow unless another type is picked.
			stepPageTypes = buyDiscountedPages;
			TaskTitle = "New Special Offer";
		}

    /// <summary>
    /// SetUp reads this: Edit loads the existing product, and any other value starts a new offer.
    /// </summary>
    public DbRowEntityAction RowAction
      {
      get
        { return rowAction; }
      set
        { rowAction = value; }
      }

    /// <summary>
    /// Exposes stepPageTypes directly, so assigning it changes what SetCurrentStep shows next,
    /// except in edit mode, where tempPages overrides it.
    /// </summary>
    public System.Type[] PagesArray
      {
      get
        { return stepPageTypes; }
      set
        { stepPageTypes = value; }
      }

		/// <summary>
		/// In edit mode BeginEditAll supplies the product being edited, and its component rows
		/// decide the form. One row means a discounted single product; more rows with selling type
		/// 2 or 3 (the ids the save methods write) mean the free or discount combination. If no
		/// case matches, isCreateNew stays true and the create sequence remains.
		/// </summary>
		protected override void SetUp()
		{
			base.SetUp ();

			if (RowAction == DbRowEntityAction.Edit)
			{
				editProduct = (Product) ObjectEditor.BeginEditAll();
				ProductComponentCollection pComps 
					= Catalogue.ActiveInstance.GetProductComponentCollectionByProductId (editProduct.Id);

				//set to edit DISCOUNT PRODUCT
				if (pComps.Rows.Count == 1)
					PrepareDiscountProductToEdit (editProduct, (ProductComponent) pComps.Rows[0]);

				//set to edit BUY X GET Y FREE
				if (pComps.Rows.Count > 1 && editProduct.ProductSellingTypeId == 2)
					PrepareBuyXGetYFreeToEdit (pComps);

				//set to edit BUY X AND GET DISCOUNT
				if (pComps.Rows.Count > 1 && editProduct.ProductSellingTypeId == 3)
					PrepareBuyXAndGetDiscountToEdit (pComps);

				TaskTitle = "Edit Special Offer";
        // Kept so that SetCurrentStep restores the edit sequence at each step.
        tempPages = stepPageTypes;
			}
			else
			{
        IsCreateNew = true;
			}
			

			// Every run starts on the first page of whichever sequence was chosen.
			currentStep = 0;
		}

    /// <summary>
    /// Set by SelectedDiscountProduct from the chosen product's price; it stays -1 until then.
    /// </summary>
    public double DiscountProductOriginalPrice
      {
      get
        { return discountProductOriginalPrice; }
      set
        { discountProductOriginalPrice = value; }
      }

		public int CurrentStep
		{
			get { return currentStep; }
		}

    /// <summary>
    /// Shows the page for currentStep each time the task is activated; right after SetUp that is
    /// the first page.
    /// </summary>
    protected override void OnActivated(EventArgs e)
      {
      base.OnActivated (e);
      SetCurrentStep (currentStep);
      }

    /// <summary>
    /// Builds a new page instance by reflection on every call, so a page must read its values back
    /// from this task through SetController. No range check is made: step must lie between 0 and
    /// StepCount - 1, which callers can check with HasNextStep and HasPrevStep.
    /// </summary>
    protected void SetCurrentStep(int step)
      {
      if (tempPages != null)
        {
        stepPageTypes = tempPages;
        }
      currentStep = step;
      System.Type currentStepType = stepPageTypes[step];
      IUiPart part = (IUiPart) ZalmeLin.Framework.CommonUtils.ReflectionUtils.CreateObject (currentStepType);
      part.SetController (this);
      part.Description = new UiPartControlItem
        ()
          {
          PartClassName = part.GetType ().FullName,
          Key = TaskUiPartName.Center.ToString ()
          };
      TaskUi.Parts[TaskUiPartName.Center] = part;
      }

    /// <summary>
    /// Moves forward only after ValidateNextStep accepts the page now in the center area. A failed
    /// check has already shown its error dialog, so the method just returns. HasNextStep is not
    /// checked here.
    /// </summary>
    public void NextStep()
			{
      if (!ValidateNextStep (this.TaskUi.Parts[TaskUiPartName.Center]))
				return;

			using (WaitCursor wc = new WaitCursor())
			{
				int step = 1;
				SetCurrentStep (currentStep + step);
			}
			}

		/// <summary>
		/// For example, the three-page create sequence has steps 0 to 2, so this is true on steps 0
		/// and 1.
		/// </summary>
		public bool HasNextStep
		{
			get {return CurrentStep < StepCount - 1;}
		}

		private int StepCount
		{
			get {return stepPageTypes.Length;}
		}

		/// <summary>
		/// Going back skips validation, so values on the current page stay unchecked until NextStep
		/// or Finished.
		/// </summary>
		public void PrevStep()
		{
			int step = 1;
			using (WaitCursor wc = new WaitCursor())
			{
				SetCurrentStep (currentStep - step);
			}
		}

		/// <summary>
		/// Each form has its own save method, which returns the new product id; that id is then
		/// linked to the special offers list. The three checks are separate ifs, but
		/// selectedWizardType holds a single value, so only one save runs.
		/// </summary>
		protected override void Commit()
		{
			base.Commit();

			if (selectedWizardType == WizardType.BuyDiscounted)
			{
				SaveSpecialDeals(SaveBuyDiscountedProduct((Product)selectedDiscountProduct)); 
			}

			if (selectedWizardType == WizardType.Buy1AndGet1Free)
			{
				SaveSpecialDeals(SaveBuy1AndGet1FreeProduct());
			}

			if (selectedWizardType == WizardType.Buy2AndGet1Discount)
			{
				SaveSpecialDeals(SaveBuy2AndGet1DiscountProduct());
			}
			// The offers list that started the wizard shows the saved offer.
			IEntityCollectionEditorTask offers = Context.ParentTask as IEntityCollectionEditorTask;
			if (offers != null)
			{
				offers.ForseDataChanged(true);
			}
		}

		public override void Validate()
		{
			base.Validate();
		}

		public void Exit()
		{
			Cancel();
		}

		public bool HasPrevStep
		{
			get {return CurrentStep > 0;}
		}

		public CategoryCollection Categories
		{
			get{return Catalogue.ActiveInstance.Categories.GetRoot();}
		}

		/// <summary>
		/// Setting it swaps in the create sequence for that form. In edit mode SetCurrentStep
		/// replaces it again with tempPages.
		/// </summary>
		public WizardType SelectedWizardType
		{
			get{return selectedWizardType;}
			set
			{
				selectedWizardType = value;
				stepPageTypes = (System.Type[])pagesArray[(int)value];
			}
		}

		public bool IsCreateNew
		{
			get { return isCreateNew; }
			set { isCreateNew = value; }
		}

		/// <summary>
		/// When the value is a Product, its current price is also stored as the original price.
		/// Other EntityWithName values are stored but leave that price unchanged.
		/// </summary>
		public EntityWithName SelectedDiscountProduct
		{
			get { return selectedDiscountProduct; }
			set 
			{	

				selectedDiscountProduct = value;
				if (IsProduct(value))
				{
					discountProductOriginalPrice = ((Product)value).Price;
				}

				if (SelectedProductNameChanged != null)
				{
					SelectedProductNameChanged (this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Null unless SetUp ran in edit mode.
		/// </summary>
		public Product EditProduct
		{
			get { return editProduct; }
		}

		/// <summary>
		/// Loads a buy-and-get-discount offer from its component rows. The
		/// ByThisProductToGetDiscount row gives the bought product and its quantity. A DiscountFlat
		/// or DiscountPercenage row gives the discounted product, its quantity, its discount value
		/// and the discount type. Rows with other rules are ignored.
		/// </summary>
		private void PrepareBuyXAndGetDiscountToEdit(ProductComponentCollection pComps)
		{
			foreach (ProductComponent pc in pComps)
			{
				// Set again on each row because the BuyDiscountedType setter below clears it.
				// While it is true, that setter keeps the Product2DiscountValue just loaded
				// instead of resetting it.
				firstInit = true;

				if (pc.PriceRuleId == (int)ProductComponentPriceRuleEnum.ByThisProductToGetDiscount)
				{
					SelectedOffered1 =  Catalogue.ActiveInstance.GetProductById(pc.ComponentId);
					Offered1Count = pc.QuantityInProduct;
					OfferedProduct1Name = ((Product)SelectedOffered1).Name;

					if (Offered1CountChanged != null)
					{
						Offered1CountChanged (this, EventArgs.Empty);
					}
				}

				if (pc.PriceRuleId == (int)ProductComponentPriceRuleEnum.DiscountFlat 
					|| pc.PriceRuleId == (int)ProductComponentPriceRuleEnum.DiscountPercenage )
				{
					// SelectedOffered2 comes first because its setter records
					// Offered2OriginalPrice, the base from which Offered2NewPrice is computed.
					SelectedOffered2 = Catalogue.ActiveInstance.GetProductById(pc.ComponentId);
					Offered2Count = pc.QuantityInProduct;
					OfferedProduct2Name = ((Product)SelectedOffered2).Name;
					Product2DiscountValue = pc.PriceRuleValue;
					BuyDiscountedType = pc.PriceRuleId == (int)ProductComponentPriceRuleEnum.DiscountFlat 
						? DiscountType.FlatValue 
						: DiscountType.Percent;

					if (Offered2CountChanged != null)
					{
						Offered2CountChanged (this, EventArgs.Empty);
					}
				}
			}

			// Fields are set directly: going through SelectedWizardType would load the create
			// sequence, which includes the type page.
			IsCreateNew = false;
			selectedWizardType = WizardType.Buy2AndGet1Discount;
			stepPageTypes = buy2AndGet1DiscountPagesEdit;
		}

		/// <summary>
		/// Same approach for the free form: the ByThisProductToGetFree row gives the bought product
		/// and the FreeProduct row gives the free one. No discount value is loaded.
		/// </summary>
		private void PrepareBuyXGetYFreeToEdit(ProductComponentCollection pComps)
		{
			foreach (ProductComponent pc in pComps)
			{
				firstInit = true;

				if (pc.PriceRuleId == (int)ProductComponentPriceRuleEnum.ByThisProductToGetFree)
				{
					SelectedOffered1 =  Catalogue.ActiveInstance.GetProductById(pc.ComponentId);
					Offered1Count = pc.QuantityInProduct;
					OfferedProduct1Name = ((Product)SelectedOffered1).Name;

					if (Offered1CountChanged != null)
					{
						Offered1CountChanged (this, EventArgs.Empty);
					}
				}

				if (pc.PriceRuleId == (int)ProductComponentPriceRuleEnum.FreeProduct)
				{
					SelectedOffered2 = Catalogue.ActiveInstance.GetProductById(pc.ComponentId);
					Offered2Count = pc.QuantityInProduct;
					OfferedProduct2Name = ((Product)SelectedOffered2).Name;

					if (Offered2CountChanged != null)
					{
						Offered2CountChanged (this, EventArgs.Empty);
					}
				}
			}
			IsCreateNew = false;
			selectedWizardType = WizardType.Buy1AndGet1Free;
			stepPageTypes = buy1AndGet1FreePagesEdit;
		}
		
		/// <summary>
		/// Loads a single-product discount, where the one component row points to the base product
		/// and holds the rule and its value.
		/// </summary>
		private void PrepareDiscountProductToEdit(Product editProduct, ProductComponent pComp)
		{
			firstInit = true;
			
			oldImageCollection = editProduct.ProductImageCollection;
			// Any value other than -1 marks a new price as set, so the getter then recomputes from
			// the discount instead of returning the base price.
			DiscountProductNewPrice = editProduct.Price;
			IsCreateNew = false;
			// Goes through the setter so DiscountProductOriginalPrice and the name event follow
			// the base product.
			SelectedDiscountProduct = Catalogue.ActiveInstance.GetProductById(pComp.ComponentId);
			selectedWizardType = WizardType.BuyDiscounted;
			stepPageTypes = buyDiscountedPagesEdit;

			// BuyDiscountedType is set before the value. In the flat case its setter overwrites
			// buyCost with the base price, and the following BuyFlatValue call puts the saved
			// value back.
			if (pComp.PriceRuleId == (int)ProductComponentPriceRuleEnum.DiscountPercenage)
			{
				BuyDiscountedType = DiscountType.Percent;
				BuyPersentValue = pComp.PriceRuleValue;
			}
			else
			{
				BuyDiscountedType = DiscountType.FlatValue;
				BuyFlatValue = pComp.PriceRuleValue;
			}
		}

		public string BuyDiscountedProductName
		{
			get
			{
				if (selectedDiscountProduct != null)
				{
					return selectedDiscountProduct.ToString();
				}
				
				return string.Empty;
			}

		}

		public string CurrencyName
		{
			get
			{
				return Catalogue.ActiveInstance.GetSettings().Currency.Name;
			}
		}

    /// <summary>
    /// Checks only the page types listed below and shows an error dialog for the first rule that
    /// fails. Any other page, such as TypeDiscountPage, always passes. Finished uses it too, so the
    /// last page gets the same checks.
    /// </summary>
    public bool ValidateNextStep(IControlledUi currentUi)
			{
			if (currentUi is ProductsPage)
				{
					if (SelectedDiscountProduct == null || (! (SelectedDiscountProduct is Product)))
					{
						DialogUtils.ShowModalDialogue(ResourceMgr.GetRS (GetType (), "#need_select_product"),
							"Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

						return false;
					}

					// On the product page a percent must be above 0 and at most 100: 0 or 120
					// fail, 25 passes.
					if (BuyDiscountedType == DiscountType.Percent )
					{
						if (buyPersentValue > 100 || buyPersentValue <= 0)
						{
							DialogUtils.ShowModalDialogue(ResourceMgr.GetRS (GetType (), "bad_percent_discount_value"),
								"Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
								MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

							return false;
						}
					}

					// A flat value is the new price itself (see GetNewPrice), so only a negative
					// value is refused.
					if (BuyDiscountedType == DiscountType.FlatValue && 
							buyFlatValue < 0 )
					{
						DialogUtils.ShowModalDialogue(ResourceMgr.GetRS (GetType (), "bad_fixed_discount_vlue"),
							"Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

						return false;
					}
				}

				// Same rules as the product page, except that a percent of 0 passes here.
				if (currentUi is BuyDiscountedCostPage)
				{
					if (BuyDiscountedType == DiscountType.Percent )
					{
						if (buyPersentValue > 100 || buyPersentValue < 0)
						{
							DialogUtils.ShowModalDialogue(ResourceMgr.GetRS (GetType (), "bad_percent_discount_value"),
								"Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
								MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

							return false;
						}
					}

					if (BuyDiscountedType == DiscountType.FlatValue && 
						buyFlatValue < 0 )
					{
						DialogUtils.ShowModalDialogue(ResourceMgr.GetRS (GetType (), "bad_fixed_discount_vlue"),
							"Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

						return false;
					}
				}

				// Both offer forms need a Product in each slot; IsProduct also rejects null.
				if (currentUi is Buy1AndGet1FreePage)
				{
					if (!IsProduct (selectedOffered1) || !IsProduct (selectedOffered2))
					{
						DialogUtils.ShowModalDialogue(ResourceMgr.GetRS (GetType (), "#select_2_products"),
							"Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

						return false;

					}
				}

				if (currentUi is Buy2AndGet1DiscountPage)
				{
					if (!IsProduct (selectedOffered1) || !IsProduct (selectedOffered2))
					{
						DialogUtils.ShowModalDialogue(ResourceMgr.GetRS (GetType (), "#select_2_products"),
							"Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

						return false;
					}

					// The discount on the second product follows the same range rules, and the
					// shared BuyDiscountedType decides whether it is a percent or a flat value.
					if (BuyDiscountedType == DiscountType.Percent)
					{
						if (Product2DiscountValue > 100 || Product2DiscountValue < 0)
						{
							DialogUtils.ShowModalDialogue(ResourceMgr.GetRS (GetType (), "bad_percent_discount_value"),
								"Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
								MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

							return false;
						}
					}

					if (BuyDiscountedType == DiscountType.FlatValue &&  Product2DiscountValue < 0 )
					{
						DialogUtils.ShowModalDialogue(ResourceMgr.GetRS (GetType (), "bad_fixed_discount_vlue"),
							"Error", MessageBoxButtons.OK, MessageBoxIcon.Error,
							MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

						return false;
					}
				}
			return true;
			}

		/// <summary>
		/// Switching type resets dependent values unless edit preparation is loading saved ones
		/// (firstInit). Flat sets buyCost to the base price (-1 with none) and, unless loading,
		/// sets the second product's discount value to its full price. Percent, unless loading,
		/// sets both to 0. Fields are written directly, so buyFlatValue and buyPersentValue keep
		/// their values. All price and unit events are then raised and firstInit is cleared.
		/// </summary>
		public DiscountType BuyDiscountedType
		{
			get{return buyDiscountedType;}
			set
			{
				buyDiscountedType = value;
			
				if (value == DiscountType.FlatValue)
				{
          buyCost = DiscountProductPrice;

          if (BuyCostChanged != null)
            {
            BuyCostChanged (this, EventArgs.Empty);
            }
				
				if (IsProduct (selectedOffered2) && (! firstInit))
				{
					product2DiscountValue = ((Product) selectedOffered2).Price;
					
					if (Product2DiscountValueChanged != null)
					{
						Product2DiscountValueChanged (this, EventArgs.Empty);
					}
				}
			}
			
				if (value == DiscountType.Percent && (! firstInit))
				{
          buyCost = 0;

          if (BuyCostChanged != null)
            {
            BuyCostChanged (this, EventArgs.Empty);
            }

					if (IsProduct (selectedOffered2))
					{
						product2DiscountValue = 0;
					
						if (Product2DiscountValueChanged != null)
						{
							Product2DiscountValueChanged (this, EventArgs.Empty);
						}
					}
				}					

				if (DiscountProductNewPriceChanged != null)
				{
					DiscountProductNewPriceChanged (this, EventArgs.Empty);
				}

				if (CurrencyOrPercentChanged != null)
				{
					CurrencyOrPercentChanged (this, EventArgs.Empty);
				}

				if (Offered2NewPriceChanged != null)
				{
					Offered2NewPriceChanged (this, EventArgs.Empty);
				}

				firstInit = false;
			}
		}

		/// <summary>
		/// A return of -1 means no Product is selected.
		/// </summary>
		public double DiscountProductPrice
		{
			get
			{
				
				if (IsProduct(selectedDiscountProduct))
				{
					return ((Product)selectedDiscountProduct).Price;
				}

				return -1; 
			}
		}

		/// <summary>
		/// Returns the unchanged base price until the backing field moves away from -1. After that
		/// it is recomputed on every read from the current type and discount, so here the stored
		/// number only acts as a flag; SaveBuyDiscountedProduct reads the field directly. Example:
		/// base 80 with percent 25 gives 60, and flat 45 gives 45.
		/// </summary>
		public double DiscountProductNewPrice
		{
			get
			{
				if (discountProductNewPrice == -1)
				{
					return DiscountProductPrice;
				}

				if (buyDiscountedType == DiscountType.FlatValue)
				{
					return GetNewPrice (DiscountProductPrice, DiscountType.FlatValue, buyFlatValue);
				}

				if (buyDiscountedType == DiscountType.Percent)
				{
					return GetNewPrice (DiscountProductPrice, DiscountType.Percent, buyPersentValue);
				}

				return -1;
			}
			set
			{
				discountProductNewPrice = value;
			}
		}

		/// <summary>
		/// Routes the value through BuyCost, which stores it in the field for the current type and
		/// refreshes the new price, then raises the cost and price events.
		/// </summary>
		public double BuyFlatValue
		{
			get{return buyFlatValue;}
			set
			{
				buyFlatValue = value;
        BuyCost = value;

        if (BuyCostChanged != null)
          {
          BuyCostChanged (this, EventArgs.Empty);
          }

				DiscountProductNewPrice =	GetNewPrice(DiscountProductPrice, DiscountType.FlatValue, value); 
				
				if (DiscountProductNewPriceChanged != null)
				{
					DiscountProductNewPriceChanged (this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Same path as BuyFlatValue, for the percent input.
		/// </summary>
		public double BuyPersentValue
		{
			get{return buyPersentValue;}
			set
			{
				buyPersentValue = value;
        BuyCost = value;

        if (BuyCostChanged != null)
          {
          BuyCostChanged (this, EventArgs.Empty);
          }

				DiscountProductNewPrice = GetNewPrice(DiscountProductPrice, DiscountType.Percent, value);
			
				if (DiscountProductNewPriceChanged != null)
				{
					DiscountProductNewPriceChanged (this, EventArgs.Empty);
				}
			}
		}

		private bool IsProduct(EntityWithName entity)
		{
			if (entity == null || (! (entity is Product)))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// A flat discount value is returned as the new price itself, not subtracted; originalPrice
		/// matters only for percent. Example: original 80 with percent 25 gives 80 - 80 * 25 / 100
		/// = 60, while flat 45 gives 45 whatever the original is.
		/// </summary>
		private double GetNewPrice(double originalPrice, DiscountType discountType, double discountValue)
		{
			if (discountType == DiscountType.FlatValue)
			{
				return discountValue; ;
			}

			return originalPrice - originalPrice * discountValue / 100;

		}

		/// <summary>
		/// Marks the row deleted and writes it through a reader opened on the product's default
		/// select query. A failure is logged and rethrown, so the calling save stops before its new
		/// product is saved.
		/// </summary>
		private void DeleteEditProduct(EntityWithName product)
		{
			using (DBReader reader = new DBReader (Catalogue.ActiveInstance.Connection, product.DefaultSelectQuery))
			{
				try
				{
					product.Delete();
					product.Write (reader);
				}
				catch (Exception ex)
				{
					Logger.InfoException ("DeleteEditProduct failed", ex);
					throw;
				}
			}
		}

		/// <summary>
		/// Creates one new tax row for the product per source row, copying tax id, flat value,
		/// percentage and applied flag. product.Id is used, so callers run this after the product
		/// is saved.
		/// </summary>
		private void CopyTaxes(ProductTaxCollection taxes, Product product)
		{
			foreach (ProductTax oldPt in taxes)
			{
				ProductTax newPt = new ProductTax();

				newPt.Insert();
				newPt.ProductId = product.Id;
				newPt.TaxId = oldPt.TaxId;
				newPt.FlatValue = oldPt.FlatValue;
				newPt.Percentage = oldPt.Percentage;
				newPt.IsApplied = oldPt.IsApplied;

				newPt.Save(true);
			}
		}

		/// <summary>
		/// Empties targetList, then adds a copy of each source image, marked with Insert, copied
		/// through CopyToWoSequences and pointed at product. Failures are logged and rethrown.
		/// </summary>
		private void CopyImages(ProductImageCollection sourceList, ProductImageCollection targetList,
														Product product)
		{
			try
			{
				targetList.Clear();
				foreach (ProductImage oldProductImage in sourceList.Rows)
				{
					ProductImage newProductImage = new ProductImage();
					newProductImage.Insert();
					oldProductImage.CopyToWoSequences(newProductImage);
					newProductImage.ProductId = product.Id;

					targetList.Rows.Add(newProductImage);
				}
			}
      catch (Exception ex)
        {
        Logger.InfoException ("CopyImages filed", ex);
        throw ex;
        }
      }

		/// <summary>
		/// Writes a new discounted product cloned from the base product saveProduct, plus one
		/// component row that points back at it with the rule and value. In edit mode the images
		/// come from the edited product, which is then deleted and its stock item id reused. In
		/// create mode a unique stock item id is derived. Returns the new id.
		/// </summary>
		private int SaveBuyDiscountedProduct (Product saveProduct)
		{
			try
			{
			Catalogue catalogue = Catalogue.ActiveInstance;

			Product product = new Product();

			product.Insert();

			saveProduct.CopyToWoSequences(product);
			product.ProductImageCollection = new ProductImageCollection();

      if (isCreateNew)
        {
        CopyImages (saveProduct.ProductImageCollection, product.ProductImageCollection, product);
        }
      else
        {
        //old image
        CopyImages (editProduct.ProductImageCollection, product.ProductImageCollection, product);
        }

      // Read before the old row is deleted, so the replacement keeps the same stock item id.
      string stockItemId;
			if (! isCreateNew)
				{
				stockItemId = editProduct.StockItemId;
				DeleteEditProduct (editProduct);

				product.StockItemId = stockItemId;
				}

			product.ProductSellingTypeId = 4; //discounted
      // A positive stored new price wins; otherwise the price is recomputed from the copied base
      // price and BuyCost. Example: field still -1, base 80 and percent 25 give 60.
      if (discountProductNewPrice > 0)
        {
        product.Price = discountProductNewPrice;
        }
      else
        {
        product.Price = GetNewPrice (product.Price, BuyDiscountedType, this.BuyCost);
        }
				
			// Only new offers need a unique id; in edit mode the id was taken over from the
			// deleted row.
			if (isCreateNew)
				{
				product.StockItemId = CreateNoDuplicatesField (catalogue, "StockItemId", product.StockItemId);
				}

			product.ShowOnWeb = true;
			product.ForSale = true;
			product.Save();


			ProductComponent pc = new ProductComponent();
			pc.Insert();
			pc.ProductId = product.Id;
			pc.ComponentId = saveProduct.Id;
			pc.QuantityInProduct = 1;

			pc.PriceRuleId = BuyDiscountedType == DiscountType.FlatValue ? (int)ProductComponentPriceRuleEnum.DiscountFlat : (int)ProductComponentPriceRuleEnum.DiscountPercenage;
			// Stores the value matching the chosen type, which PrepareDiscountProductToEdit reads
			// back when the offer is edited.
			pc.PriceRuleValue = BuyDiscountedType == DiscountType.FlatValue ? buyFlatValue : buyPersentValue; 
			pc.Save();

			CopyTaxes (saveProduct.ProductTaxCollection, product);

			return product.Id;
		}
		catch (Exception ex)
      {
      Logger.InfoException ("SaveBuyDiscountedProduct failed", ex);
      throw ex;
      }
		}

		/// <summary>
		/// Adds one row linking the saved product to the special offers list, running Validate
		/// before Save. Any failure is logged and rethrown.
		/// </summary>
		private void SaveSpecialDeals(int productId)
		{
      try
      {
			ProductListProduct plp = new ProductListProduct();

			Catalogue catalogue = Catalogue.ActiveInstance;

			plp.Insert();
			plp.ProductId = productId;
			plp.ProductListId = Catalogue.SpecialOffersProductsListId;
			
			plp.Validate();
			plp.Save();
      }
      catch (Exception ex)
        {
        Logger.InfoException ("SaveSpecialDeals failed", ex);
        throw ex;
        }
      }

		/// <summary>
		/// Returns possibleId if no product has that value in columnName. Otherwise it keeps trying
		/// possibleId plus a space and the first four upper-case characters of a new GUID until a
		/// free value turns up. Each try builds on the original, not on the previous try. Example:
		/// AB is taken, so AB 3F9C is tried next.
		/// </summary>
		private string CreateNoDuplicatesField(Catalogue catalogue, string columnName, string possibleId)
		{
			ProductCollection pc;

			int counter = 0;
			string tempString = possibleId;

			do
			{
				pc =(ProductCollection) catalogue.Exists (typeof (ProductCollection), columnName, tempString);
			
				if (pc.Rows.Count == 0)
				{
					return tempString;
				}
				counter = counter + 1;
				tempString = possibleId + " " + Guid.NewGuid ().ToString ().ToUpper ().Substring (0, 4);
		} 
		while (pc.Rows.Count > 0); 

			return tempString;
		}

		/// <summary>
		/// Raises the name event once straight away, so a page shows the placeholder for a
		/// non-product, then again after the stored name is updated from a Product.
		/// </summary>
		public EntityWithName SelectedOffered1
		{
			get{return selectedOffered1;}
			set
			{
				selectedOffered1 = value;

				if (OfferedProduct1NameChanged != null)
				{
					OfferedProduct1NameChanged (this, EventArgs.Empty);
				}

				if (IsProduct(value))
				{
					OfferedProduct1Name = ((Product)value).Name;
					
					if (OfferedProduct1NameChanged != null)
					{
						OfferedProduct1NameChanged (this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Works like SelectedOffered1; for a Product it also records its price as
		/// Offered2OriginalPrice, the base for Offered2NewPrice, and raises the price events.
		/// </summary>
		public EntityWithName SelectedOffered2
		{
			get{return selectedOffered2;}
			set
			{
				selectedOffered2 = value;

				if (OfferedProduct2NameChanged != null)
				{
					OfferedProduct2NameChanged (this, EventArgs.Empty);
				}

				if (IsProduct(value))
				{
					Offered2OriginalPrice = ((Product)value).Price;
					OfferedProduct2Name = ((Product)value).Name;

					if (OfferedProduct2NameChanged != null)
					{
						OfferedProduct2NameChanged (this, EventArgs.Empty);
					}

					if (Offered2OriginalPriceChanged != null)
					{
						Offered2OriginalPriceChanged (this, EventArgs.Empty);
					}

					if (Offered2NewPriceChanged != null)
					{
						Offered2NewPriceChanged (this, EventArgs.Empty);
					}
				}
			}
		}

		public double Offered2OriginalPrice
		{
			get{return offered2OriginalPrice;}
			set
			{
				offered2OriginalPrice = value;
			}
		}

		public int Offered1Count
		{
			get{return offered1Count; }
			set
			{
				offered1Count = value;
			}
		}

		public int Offered2Count
		{
			get{return offered2Count;}
			set
			{
				offered2Count = value;
			}
		}

		/// <summary>
		/// Returns a placeholder whenever no Product is selected, whatever name is stored.
		/// </summary>
		public string OfferedProduct1Name
		{
			get
			{
				if (SelectedOffered1 == null || (! (SelectedOffered1 is Product)) )
				{
					return "Please Select Product";
				}

				return offeredProduct1Name;
			}
			set
			{
				offeredProduct1Name = value;
			}
		}

		public string OfferedProduct2Name
		{
			get
			{
				if (SelectedOffered2 == null || (! (SelectedOffered2 is Product)) )
				{
					return "Please Select Discount Product";
				}
				
				return offeredProduct2Name;
			}
			set
			{
				offeredProduct2Name = value;
			}
		}

		/// <summary>
		/// Writes a combined product. Fields and images are cloned from the first offered product
		/// when creating, or from the edited product when editing; name, price and stock item id
		/// are then rebuilt from both products. Two component rows follow: the bought product with
		/// its quantity, then the discounted one with its rule and value. Taxes come from the same
		/// source as the fields.
		/// </summary>
		private int SaveBuy2AndGet1DiscountProduct ()
		{
			try
			{
			Catalogue catalogue = Catalogue.ActiveInstance;

			Product product = new Product();

			product.Insert();

      if (isCreateNew)
      {
			selectedOffered1.CopyToWoSequences (product);

			product.ProductImageCollection = new ProductImageCollection();
			CopyImages (((Product)SelectedOffered1).ProductImageCollection, product.ProductImageCollection, product);
      }
      else
        {
        // edit
        editProduct.CopyToWoSequences (product);
        product.ProductImageCollection = new ProductImageCollection();
        CopyImages (this.editProduct.ProductImageCollection, product.ProductImageCollection, product);
        }

			// Deletion comes after copying from editProduct, while its fields and images are still
			// in hand.
			if (! isCreateNew)
			{
			DeleteEditProduct (editProduct);
			}
			product.ProductSellingTypeId = 3; //buy2get1discount

			// The joined names are cut to ProductNameLengthMax.
			product.Name = ((Product)SelectedOffered1).Name  + " + " + ((Product)SelectedOffered2).Name;

			if (product.Name.Length > CommonConstraints.ProductNameLengthMax)
			{
				product.Name = product.Name.Substring (0, CommonConstraints.ProductNameLengthMax);
			}
		
			// Price is the bought products at full price plus one discounted second product;
			// offered2Count is not used here. Example: 10 × 2 + 8 at 25 percent (6) = 26.
			product.Price = ((Product)SelectedOffered1).Price * offered1Count + 
				Offered2NewPrice;

			// Rebuilt in edit mode as well; the old row is already deleted, so its id can return
			// if the joined value is free.
			product.StockItemId = CreateNoDuplicatesField (catalogue, "StockItemId", 
				((Product)SelectedOffered1).StockItemId  + " + " + ((Product)SelectedOffered2).StockItemId);

			//DELETE Product components
			product.ProductComponentCollection.Clear();
			
			product.ShowOnWeb = true;
			product.ForSale = true;
			product.Save();



			ProductComponent pc = new ProductComponent();
			pc.Insert();
			pc.ProductId = product.Id;
			pc.ComponentId = ((Product)SelectedOffered1).Id;
			pc.QuantityInProduct = offered1Count;

			pc.PriceRuleId = (int)ProductComponentPriceRuleEnum.ByThisProductToGetDiscount;
			pc.PriceRuleValue = 0;
			pc.Save();
			
			pc = new ProductComponent();
			pc.Insert();
			pc.ProductId = product.Id;
			pc.ComponentId = ((Product)SelectedOffered2).Id;
			pc.QuantityInProduct = offered2Count;

			pc.PriceRuleId = BuyDiscountedType == DiscountType.FlatValue ? (int)ProductComponentPriceRuleEnum.DiscountFlat : (int)ProductComponentPriceRuleEnum.DiscountPercenage;
			pc.PriceRuleValue = Product2DiscountValue;

			pc.Save();

			if (isCreateNew)
			{
			CopyTaxes (((Product)SelectedOffered1).ProductTaxCollection, product);
			}
			else
			{
				CopyTaxes (editProduct.ProductTaxCollection, product);
			}
			return product.Id;
		}
		catch (Exception ex)
      {
      Logger.InfoException ("SaveBuy2AndGet1DiscountProduct", ex);
      throw;
		}
		}

		/// <summary>
		/// Same flow as SaveBuy2AndGet1DiscountProduct, but it saves with Save(true) and writes
		/// FreeProduct as the second rule, with value 0.
		/// </summary>
		private int SaveBuy1AndGet1FreeProduct ()
		{
      try
      {
      Catalogue catalogue = Catalogue.ActiveInstance;

      Product product = new Product();

      product.Insert();

      if (isCreateNew)
        {
        selectedOffered1.CopyToWoSequences (product);

        product.ProductImageCollection = new ProductImageCollection();
        CopyImages (((Product)SelectedOffered1).ProductImageCollection, product.ProductImageCollection, product);
        }
      else
        {
        // edit
        editProduct.CopyToWoSequences (product);
        product.ProductImageCollection = new ProductImageCollection();
        CopyImages (this.editProduct.ProductImageCollection, product.ProductImageCollection, product);
        }

      if (! isCreateNew)
        {
        DeleteEditProduct (editProduct);
        }
      product.ProductSellingTypeId = 2; //buy1get1free

      product.Name = ((Product)SelectedOffered1).Name + " + " + ((Product)SelectedOffered2).Name;

      if (product.Name.Length > CommonConstraints.ProductNameLengthMax)
        {
        product.Name = product.Name.Substring (0, CommonConstraints.ProductNameLengthMax);
        }

      // Only the bought products are charged, for example 10 × 2 = 20; the free product adds
      // nothing.
      product.Price = ((Product)SelectedOffered1).Price * offered1Count; 

      product.StockItemId = CreateNoDuplicatesField (catalogue, "StockItemId", 
        ((Product)SelectedOffered1).StockItemId + " + " + ((Product)SelectedOffered2).StockItemId);

      //DELETE Product components
      product.ProductComponentCollection.Clear();
			
      product.ShowOnWeb = true;
      product.ForSale = true;
      product.Save (true);



      ProductComponent pc = new ProductComponent();
      pc.Insert();
      pc.ProductId = product.Id;
      pc.ComponentId = ((Product)SelectedOffered1).Id;
      pc.QuantityInProduct = offered1Count;

      pc.PriceRuleId = (int)ProductComponentPriceRuleEnum.ByThisProductToGetFree;
      pc.PriceRuleValue = 0;
      pc.Save (true);
			
      pc = new ProductComponent();
      pc.Insert();
      pc.ProductId = product.Id;
      pc.ComponentId = ((Product)SelectedOffered2).Id;
      pc.QuantityInProduct = offered2Count;

      pc.PriceRuleId = (int)ProductComponentPriceRuleEnum.FreeProduct;
      pc.PriceRuleValue = 0;

      pc.Save (true);

      if (isCreateNew)
        {
        CopyTaxes (((Product)SelectedOffered1).ProductTaxCollection, product);
        }
      else
        {
        CopyTaxes (editProduct.ProductTaxCollection, product);
        }
      return product.Id;
      }
        catch (Exception ex)
        {
      Logger.InfoException ("SaveBuy1AndGet1FreeProduct", ex);
      throw;
        }
      }

		/// <summary>
		/// Recomputed on every read from the second product's base price, BuyDiscountedType and
		/// Product2DiscountValue; with no second product the base is -1.
		/// </summary>
		public double Offered2NewPrice
		{
			get
			{
				return GetNewPrice (offered2OriginalPrice, buyDiscountedType, Product2DiscountValue);
			}
			set
			{
				offered2NewPrice = value;
			}
		}

		/// <summary>
		/// Stores the value and raises Offered2NewPriceChanged so the page re-reads
		/// Offered2NewPrice. An original price of -1 means no second product has been picked.
		/// </summary>
		public double Product2DiscountValue
		{
			get{return product2DiscountValue;}
			set
			{
				product2DiscountValue = value;

				if (offered2OriginalPrice == -1)
				{
					Offered2NewPrice = -1;
				}
				else
				{
					Offered2NewPrice = GetNewPrice (offered2OriginalPrice, buyDiscountedType, value);
				}
				
				if (Offered2NewPriceChanged != null)
				{
					Offered2NewPriceChanged (this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Unit label for the discount input: the currency name for flat, % for percent.
		/// CurrencyOrPercentChanged is raised whenever the type is set.
		/// </summary>
		public string CurrencyOrPercent
		{	
			get
			{
				if (buyDiscountedType == DiscountType.FlatValue )
				{
					return CurrencyName;
				}
				else
				{
					return "%";
				}
			}
		}

		public string SelectedProductName
		{
			get
			{
				if (SelectedDiscountProduct == null || (! (SelectedDiscountProduct is Product)) )
				{
					return "Please Select Product";
				}

				return ((Product)SelectedDiscountProduct).Name;
			}
		}

		/// <summary>
		/// Single entry point for the BuyDiscounted cost input. The value goes to buyFlatValue or
		/// buyPersentValue according to the current type, and discountProductNewPrice is
		/// recomputed. It raises no events itself; BuyFlatValue and BuyPersentValue do.
		/// </summary>
		public double BuyCost
		{
			get{return buyCost;}
			set
			{
				buyCost = value;

				if (BuyDiscountedType == DiscountType.FlatValue)
				{
					buyFlatValue = value;

					discountProductNewPrice
						= GetNewPrice (DiscountProductPrice, DiscountType.FlatValue, value);
				}
				else if (BuyDiscountedType == DiscountType.Percent)
				{
					buyPersentValue = value;
					discountProductNewPrice
						= GetNewPrice (DiscountProductPrice, DiscountType.Percent, value);
				}
			}
		}

		/// <summary>
		/// Runs the same page checks as NextStep before calling Finish; if a check fails, Finish is
		/// skipped.
		/// </summary>
		public void Finished()
		{
			if (ValidateNextStep (this.TaskUi.Parts[TaskUiPartName.Center]))
			{
				Finish();
			}
		}

    public bool DeleteRowIfCancelled
      {
      get
        { return deleteRowIfCancelled; }
      set
        { deleteRowIfCancelled = value; }
      }
	}
}
