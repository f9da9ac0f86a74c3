/*
 * Renders one product's details as XML and supplies the layouts and values that configure the
 * block's template. DataToXml reads the Product property. With no product, it falls back to
 * default XML that is read once from an attached resource and formatted with the block's pattern
 * name. With a product, it writes the core fields, then the component products, then an options
 * element built by OptionsToXml. CollectConfigurationParts and CollectConfigurationData turn the
 * display flags, price mode and out-of-stock settings into template fields, layouts and data,
 * several of them gated on IsShoppingCartPresent.
 */
#region

using System;
using System.Xml;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.Relations;
using ZalmeLin.ProductManagement;
using ZalmeLin.Framework.CommonUtils;

#endregion

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection
{
    public class ProductDetailsContentBlock : ContentBlock
    {
        /// <summary>
        /// Its integer value picks one of the first three price layouts in
        /// CollectConfigurationParts; left unset, it holds the enum's zero value.
        /// </summary>
        private PriceDisplayType priceDisplayType;
        /// <summary>
        /// Any value other than Text makes QuantityOutOfStockMessage return "0" instead of
        /// outOfStockMessage.
        /// </summary>
        private OutOfStockMessageType outOfStockMessageType = OutOfStockMessageType.Zero;
        private string outOfStockMessage = "Out of stock";

        private bool brandDisplay = false;
        private bool quantityDisplay = true;
        private bool weightDisplay = false;
        private bool priceDisplay = true;

        private string priceSuffix = string.Empty;

        private Product product = null;

        public ProductDetailsContentBlock()
            : base()
        { }

        /// <summary>
        /// Carries the IgnoreStoring attribute; the value is only held in the field and read by
        /// DataToXml and OptionsToXml.
        /// </summary>
        [IgnoreStoring]
        public Product Product
        {
            get { return this.product; }
            set { this.product = value; }
        }

        public override XmlElement DataToXml(ICmsGeneratorContext context)
        {
            ContentBlock.Logger.Debug("ProductDetailsContentBlock DataToXml Started");
            // Read once into a local so that the null check and all the field writes use the same
            // instance.
            Product currentProduct = this.Product;

            ContentBlock.Logger.Debug("Product is " + currentProduct);

            XmlElement xmlElementThis = base.DataToXml(context);
            // With no product, the children of the default XML, built from the cached resource and
            // this block's pattern name, are appended instead.
            if (currentProduct == null)
            {
                xmlElementThis.AppendNodes(this.DefaultXml.ChildNodes);
                return xmlElementThis;
            }

            if (currentProduct != null)
            {
                xmlElementThis.AppendTextElement("name", currentProduct.Name);
                xmlElementThis.AppendTextElement("product-id", currentProduct.Id.ToString());
                xmlElementThis.AppendTextElement("quantity", currentProduct.Quantity.ToString());
                xmlElementThis.AppendTextElement("stock-item-id", currentProduct.StockItemId);
                xmlElementThis.AppendTextElement("price", currentProduct.Price.ToString());
                xmlElementThis.AppendTextElement("price-with-tax", currentProduct.PriceWithTax.ToString());
                xmlElementThis.AppendHtml("short-description", currentProduct.ShortDescription, context);
                xmlElementThis.AppendHtml("featured-description", currentProduct.FeatureDescription, context);

                xmlElementThis.AppendTextElement("brand", currentProduct.Brand.Name);
                xmlElementThis.AppendTextElement("weight", currentProduct.Weight.ToString());
                xmlElementThis.AppendBoolElement("for-sale", currentProduct.ForSale);
                // This flag comes from the block rather than the product, and matches the
                // shopping-cart field sent in CollectConfigurationParts.
                xmlElementThis.AppendBoolElement("shopping-cart", IsShoppingCartPresent);

                XmlElement xmlElcomponents = xmlElementThis.CreateElement("components");
                foreach (Product childProduct in currentProduct.ProductComponentProducts)
                {
                    XmlElement xmlElchildElement = xmlElcomponents.CreateElement("item");
                    xmlElchildElement.AppendTextElement("title", childProduct.Name);
                    xmlElchildElement.AppendTextElement("stock-item-id", childProduct.StockItemId);
                    xmlElchildElement.AppendTextElement("product-id", childProduct.Id.ToString());
                }

                // Options are added last, after the components; OptionsToXml reads this.Product
                // directly, so it relies on the null check above.
                XmlElement optionsElement = this.OptionsToXml();
                xmlElementThis.AppendElement(optionsElement);
            }

            return xmlElementThis;
        }

        /// <summary>
        /// Returns the configured message only when the type is Text. For example, the default type
        /// Zero gives "0" whatever OutOfStockMessage holds.
        /// </summary>
        public string QuantityOutOfStockMessage
        {
            get
            {
                if (this.OutOfStockMessageType != OutOfStockMessageType.Text)
                {
                    return "0";
                }
                return this.OutOfStockMessage;
            }
        }

        public string OutOfStockMessage
        {
            get { return outOfStockMessage; }
            set { outOfStockMessage = value; }
        }

        /// <summary>
        /// Builds one option element per product option with a type attribute and content specific
        /// to that type: checkBox carries its price, editBox its default text, and choiceList a
        /// choice-list of name/price items. The value entity is cast to the class matching
        /// TypeOfOption, so the two must agree or the cast throws InvalidCastException. Options of
        /// any other type get only a title.
        /// </summary>
        private XmlElement OptionsToXml()
        {
            XmlElement xmlOptions = XmlUtils.CreateElement("options");

            foreach (ProductOption option in this.Product.Options)
            {
                XmlElement xmlOption = xmlOptions.CreateElement("option");
                xmlOption.AppendTextElement("title", option.Name);
                string type = string.Empty;

                if (option.TypeOfOption == OptionType.Checkbox)
                {
                    type = "checkBox";
                    xmlOption.AddAttributes("type", type);

                    string price = ((ZalmeLin.ProductManagement.ProductOptions.CheckboxOptionEntity)option.ProductOptionValueEntity).Price.ToString();
                    xmlOption.AppendTextElement("price", price);
                }
                else if (option.TypeOfOption == OptionType.Text)
                {
                    type = "editBox";
                    xmlOption.AddAttributes("type", type);

                    string defaultText = ((ZalmeLin.ProductManagement.ProductOptions.TextOptionEntity)option.ProductOptionValueEntity).DefaultText;
                    xmlOption.AppendTextElement("default-text", defaultText);
                }
                else if (option.TypeOfOption == OptionType.List)
                {
                    type = "choiceList";
                    xmlOption.AddAttributes("type", type);
                    XmlElement xmlChoiceList = xmlOption.CreateElement("choice-list");
                    ChoiceListItemCollection itemCollection = ((ZalmeLin.ProductManagement.ProductOptions.ChoiceListOptionEntity)option.ProductOptionValueEntity).ChoiceListItems;
                    foreach (ChoiceListItem item in itemCollection)
                    {
                        XmlElement xmlItem = xmlChoiceList.CreateElement("list-item");

                        xmlItem.AppendTextElement("name", item.Name);
                        string itemPrice = item.Price.ToString();
                        xmlItem.AppendTextElement("price", itemPrice);
                    }
                }
            }

            return xmlOptions;
        }

        public PriceDisplayType PriceDisplayType
        {
            get { return priceDisplayType; }
            set { priceDisplayType = value; }
        }

        public bool BrandDisplay
        {
            get { return this.brandDisplay; }
            set { this.brandDisplay = value; }
        }

        public bool QuantityDisplay
        {
            get
            {
                // Quantity is shown only when a shopping cart is present, because
                // AllowChangeQuantity mirrors IsShoppingCartPresent; otherwise the stored flag is
                // ignored.
                if (!this.AllowChangeQuantity)
                {
                    return false;
                }
                return this.quantityDisplay;
            }
            set { this.quantityDisplay = value; }
        }

        public bool WeightDisplay
        {
            get { return this.weightDisplay; }
            set { this.weightDisplay = value; }
        }

        public bool PriceDisplay
        {
            get { return this.priceDisplay; }
            set { this.priceDisplay = value; }
        }

        protected override void CollectConfigurationParts(ContentBlockConfigurationParts parts)
        {
            base.CollectConfigurationParts(parts);

            parts.AddField("weight", this.WeightDisplay);
            // Index 0 selects quantity-show and 1 selects quantity-hide.
            parts.AddLayout((this.QuantityDisplay && this.IsShoppingCartPresent) ? 0 : 1,
                "quantity-show",
                "quantity-hide");
            parts.AddField("brand", this.BrandDisplay);
            parts.AddField("shopping-cart", this.IsShoppingCartPresent);
            // When price is shown, the PriceDisplayType value indexes price, price-with-tax and
            // price-both, so its integer values must stay within 0 to 2. Index 3 selects no-price;
            // for example, PriceDisplay false gives no-price whatever the type.
            parts.AddLayout(this.PriceDisplay ? (int)this.PriceDisplayType : 3,
                "price",
                "price-with-tax",
                "price-both",
                "no-price");
            parts.AddField("price-caption", this.PriceDisplay);
            // display-off is true only when price, cart, weight and brand are all off; quantity
            // plays no part.
            parts.AddField("display-off", !this.PriceDisplay && !this.IsShoppingCartPresent
                && !this.WeightDisplay && !this.BrandDisplay);
        }

        protected override void CollectConfigurationData(ContentBlockConfigurationData data)
        {
            base.CollectConfigurationData(data);

            data.Add("price-suffix", this.PriceSuffix);
            // Sends the resolved message, so any type other than Text passes "0" to the template.
            data.Add("out-of-stock-message", this.QuantityOutOfStockMessage);
        }

        public bool AllowChangeQuantity
        {
            get { return this.IsShoppingCartPresent; }
        }

        /// <summary>
        /// Filled on the first access to DefaultProductDatailsXml and shared by all instances,
        /// including ProductListContentBlock's default list.
        /// </summary>
        static string defaultProductDatailsXml = null;

        public static string DefaultProductDatailsXml
        {
            get
            {
                if (defaultProductDatailsXml == null)
                {
                    // The resource text is later used as a format string with a single argument, a
                    // pattern name, both here and in ProductListContentBlock.
                    defaultProductDatailsXml = FileUtils.ReadTextFile(FileUtils.RequireAttachedFile(typeof(ProductDetailsContentBlock), "ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection.ProductDetailsDefaultData.txt"));
                }
                return defaultProductDatailsXml;
            }
        }

        private XmlElement DefaultXml
        {
            get
            {
                // A fresh XmlDocument is parsed on every access, so each caller gets new nodes.
                XmlDocument xmlDocument = new XmlDocument();
                // The pattern name is inserted before parsing; text that is not well-formed XML
                // makes LoadXml throw XmlException.
                string defaultXml = String.Format(DefaultProductDatailsXml, this.PatternName);

                xmlDocument.LoadXml(defaultXml);

                return xmlDocument.DocumentElement;
            }
        }

        public string PriceSuffix
        {
            get { return priceSuffix; }
            set { priceSuffix = value; }
        }

        public OutOfStockMessageType OutOfStockMessageType
        {
            get { return outOfStockMessageType; }
            set { outOfStockMessageType = value; }
        }
    }
}
