/*
 * Shop settings row that holds ids, flags and e-mail addresses. Companion properties resolve ids
 * such as currency, default region, shipping tax calculation type and layouts through the active
 * catalogue. Some values are fixed by the class rather than stored: the cart class name, the
 * country code and the product details price. Synchronization writes the whole row as name and
 * value XML elements and supports only full updates, and Validate checks the e-mail fields and the
 * minimum order value after the base checks.
 */
using System;
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Syncronization;
using ZalmeLin.ProductManagement.Common;
using ZalmeLin.ProductManagement.ProductCatalogueSettings;


namespace ZalmeLin.ProductManagement
{
    /// <summary>
    /// Summary description for Settings.
    /// </summary>
    public class Settings : DbRowEntity
    {
        /// <summary>
        /// Public delegate field that OnOutOfStockMessageChanged raises with this row as the
        /// sender.
        /// </summary>
        public EventHandler OutOfStockMessageChanged;

        #region Constructor 

        public Settings()
        {
        }

        #endregion

        #region variables

        private int id;
        protected string weightName;
        protected bool stockMonitoring;
        protected int defaultItemQuantity4Monitoring;
        protected int defaultRegionId;
        protected int defaultPaymentProviderId;
        protected string shopOwnerEmail;
        protected string feedbackEmail;
        protected int messTypeAboutNoProduct;
        protected int shippingTaxCalcTypeId;
        protected int catalogueLayoutId;
        protected int categoryLayoutId;
        /// <summary>
        /// Starts at 1 so that a new settings row has a currency id before one is assigned.
        /// </summary>
        private int currencyId = 1;

        protected int rowsPerPageCategory;
        protected int rowsPerPageShop;
        protected int rowsPerPageBrand;
        protected string lastOrderDownloadDate;

        /// <summary>
        /// The value that CartClassName always returns.
        /// </summary>
        public static readonly string DefaultCartClassName = "uk.co.zaltatia.hermes.shop.cart.ShoppingCart";
        protected static readonly string DefaultCountryCode = "GB";
        protected static readonly string DefaultOutOfStockMessage = "Out of Stock";
        protected string outOfStockMessage; 

        protected bool useMinOrderValue;

        protected bool enableSSL;

        protected double minOrderValue;

        #endregion

        #region AbstractDbObject members

        public override IList GetPkNames()
        {
            ArrayList list = new ArrayList();
            list.Add("Id");
            return list;
        }

        #endregion

        #region DB Property



        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int CurrencyId
        {
            get
            {
                return currencyId;
            }
            set
            {
                currencyId = value;
            }
        }

        public Currency Currency
        {
            get
            {
                return Catalogue.ActiveInstance.GetCurrencyById(CurrencyId);
            }
        } 

        public string WeightName
        {
            get
            {
               return weightName;
            }
            set
            {
               weightName = value;
            }
        }

        public bool StockMonitoring
        {
            get
            {
                return stockMonitoring;
            }
            set
            {
                stockMonitoring = value;
            }
        }

        public int DefaultItemQuantity4Monitoring
        {
            get
            {
                return defaultItemQuantity4Monitoring;
            }
            set
            {
                defaultItemQuantity4Monitoring = value;
            }
        }

        public bool UseMinOrderValue
        {
            get
            {
                return useMinOrderValue;
            }
            set
            {
                useMinOrderValue = value;
            }
        }

        public double MinOrderValue
        {
            get
            {
                return minOrderValue;
            }
            set
            {
                minOrderValue = value;
            }
        }

        public double MinOrderValueServer
        {
            get 
            {
                // Gives 0 when the minimum order value is switched off, so a stored amount is then
                // ignored. Example: UseMinOrderValue false with MinOrderValue 25 gives 0, and true
                // gives 25.
                if(!useMinOrderValue)
                    return 0;
                else
                    return minOrderValue;
            }
        }

        public int DefaultRegionId
        {
            get
            {
                return defaultRegionId;
            }
            set
            {
                defaultRegionId = value;
            }
        }

        public Region DefaultRegion
        {
            get
            {
                return Catalogue.ActiveInstance.GetRegionById(DefaultRegionId);
            }
        }

        public int DefaultPaymentProviderId
        {
            get
            {
                return defaultPaymentProviderId;
            }
            set
            {
                defaultPaymentProviderId = value;
            }
        }

        public string ShopOwnerEmail
        {
            get
            {
                return shopOwnerEmail;
            }
            set
            {
                shopOwnerEmail = value;
            }
        }

        public string FeedbackEmail
        {
            get
            {
                return feedbackEmail;
            }
            set
            {
                feedbackEmail = value;
            }
        }

        public void OnOutOfStockMessageChanged()
        {
            // Does nothing when no handler is attached.
            if(OutOfStockMessageChanged != null)
                OutOfStockMessageChanged(this, EventArgs.Empty);
        }

        public int ShippingTaxCalcTypeId
        {
            get
            {
                return shippingTaxCalcTypeId;
            }
            set
            {
                shippingTaxCalcTypeId = value;
            }
        }

        public ShippingTaxCalculationType ShippingTaxCalcType
        {
            get
            {
                return Catalogue.ActiveInstance.GetShippingTaxCalculationTypeById(ShippingTaxCalcTypeId);
            }
        }

        public string ShippingTaxCalcTypeCode
        {
            get
            {
                // Returns an empty string when the id resolves to no shipping tax calculation
                // type.
                if (ShippingTaxCalcType == null) return "";
                return ShippingTaxCalcType.Code;
            }
        }

        public int CatalogueLayoutId
        {
            get
            {
                return catalogueLayoutId;
            }
            set
            {
                catalogueLayoutId = value;
            }
        }

        public int CategoryLayoutId
        {
            get
            {
                return categoryLayoutId;
            }
            set
            {
                categoryLayoutId = value;
            }
        }

        public int RowsPerPageCategory 
        {
            get
            {
                return rowsPerPageCategory;
            }
            set
            {
                rowsPerPageCategory = value;
            }


        }

        public int RowsPerPageShop
        {
            get
            {
                return rowsPerPageShop;
            }
            set
            {
                rowsPerPageShop = value;
            }
        }

        public int RowsPerPageBrand
        {
            get
            {
                return rowsPerPageBrand;
            }
            set
            {
                rowsPerPageBrand = value;
            }
        }

        public string LastOrderDownloadDate
        {
            get
            {
                return lastOrderDownloadDate;
            }
            set
            {
                lastOrderDownloadDate = value;
            }
        }

        public CatalogueLayout CatalogueLayout
        {
            get
            {
                return Catalogue.ActiveInstance.GetCatalogueLayoutById(CatalogueLayoutId);
            }
        }

        public CategoryLayout CategoryLayout
        {
            get
            {
                return Catalogue.ActiveInstance.GetCategoryLayoutById(CategoryLayoutId);
            }
        }

        protected override bool IsMandatory(string name)
        {
            // The six id references must be set, and their names are matched ignoring case.
            return name.ToLower() == "CurrencyId".ToLower() ||
                   name.ToLower() == "DefaultRegionId".ToLower() ||
                   name.ToLower() == "DefaultPaymentProviderId".ToLower() ||
                   name.ToLower() == "ShippingTaxCalcTypeId".ToLower() ||
                   name.ToLower() == "CatalogueLayoutId".ToLower() ||
                   name.ToLower() == "CategoryLayoutId".ToLower() ||
                base.IsMandatory(name);
        }

        #endregion

        #region sinchronization

        protected override void AddInsertXml(ref System.Xml.XmlElement parent, IEntityMaper maper)
        {

            // Only full updates are written. Any other UpdateType reaches the
            // NotImplementedException below.
            if (maper.UpdateType == UpdateType.Full)
            {
                // The parent reference is replaced by a new element named by the mapper, so the
                // caller receives that element rather than the one it passed in.
                parent = XmlUtils.CreateElement(maper.GenerateAs);

                foreach (AttributeMaper attrMaper in maper.Attributes)
                {
                    // Each mapped attribute becomes an Element that holds Name, the mapped name,
                    // and Value, the attribute value read from this row. AppendNotEmptyElement
                    // decides whether the Element is kept.
                    System.Xml.XmlElement element = XmlUtils.CreateElement("Element");
                    System.Xml.XmlElement elementName = XmlUtils.CreateElement("Name");
                    System.Xml.XmlElement elementValue = XmlUtils.CreateElement("Value");
                    elementName.InnerText = attrMaper.GenerateAs;
                    elementValue.InnerText = attrMaper.MapAttribute(this);
                    XmlUtils.AppendElement(element, elementName);
                    XmlUtils.AppendElement(element, elementValue);

                    XmlUtils.AppendNotEmptyElement(parent, element);
                }
                return;
            }
            throw new NotImplementedException("To Developer: Not implemented Incremental Update."); 
        }

        protected override void AddDeleteXml(ref System.Xml.XmlElement parent, IEntityMaper maper)
        {
            if (maper.UpdateType == UpdateType.Full)
            {
                // A full delete is written as one element with the deleteAll attribute pair
                // instead of one entry per attribute.
                parent = XmlUtils.CreateElement(maper.GenerateAs);
                XmlUtils.AddAttributes(parent, new string[2] { "deleteAll", "true" });
                return;
            }
            throw new NotImplementedException("To Developer: Not implemented Incremental Update."); 
        }

        public override string ToString()
        {
            // Returns an empty string, so the row shows no text when displayed.
            return "";
        }
        #endregion

        public string CartClassName
        {
            // Assigned values are discarded. The getter always returns DefaultCartClassName.
            set
            {}

            get
            {
                return Settings.DefaultCartClassName;
            }
        }
        
                
        public string CountryCode
        {
            get
            {
                // Always returns the fixed default, because no country code is stored.
                return Settings.DefaultCountryCode;
            }
        } 
        

        public string PaymentProviderId
        {
            get
            {
                // Walks the catalogue's payment methods in order and returns the SspId of the
                // first online one as text. It returns an empty string when no method is online.
                PaymentMethodCollection cpm = Catalogue.ActiveInstance.PaymentMethods;
                foreach(PaymentMethod pm in cpm)
                {
                   if(pm.Online)
                      return pm.SspId.ToString();
                }
                return string.Empty;
            }
        }

        public string ProductDetailsPrice
        {
            get
            {
                // A constant value that no setting backs.
                return "B";
            }
        }

        public override void Validate()
        {

            base.Validate ();
            
            // The address fields are checked only when they are filled, so empty ones pass.
            if (!StringUtils.IsEmpty(this.feedbackEmail))
            {
                if (!ValidateUtils.ValidateEmails(this.feedbackEmail))
                    throw new PlannedException(ResourceMgr.GetRS(GetType(), "feedback_emails_invalid"));
            }

            if (!StringUtils.IsEmpty(this.shopOwnerEmail))
            {
                if (!ValidateUtils.ValidateEmails(this.shopOwnerEmail))
                    throw new PlannedException(ResourceMgr.GetRS(GetType(), "shopowner_emails_invalid"));
            }
            // When the minimum order value is enabled, zero or a negative amount is refused.
            if (this.UseMinOrderValue && minOrderValue <= 0)
                throw new PlannedException(ResourceMgr.GetRS(GetType(), "#settings_wrongminordervalue"));
        }
    }
}
