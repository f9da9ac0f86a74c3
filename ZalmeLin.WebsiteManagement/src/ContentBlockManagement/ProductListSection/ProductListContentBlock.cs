/*
 * Renders a paged product list as XML and supplies the layouts and texts its template uses.
 * DataToXml first lets subclasses refresh ProductListInformation. It then renders each product
 * through one aggregated ProductRenderContentBlock, reused for every item, and appends captions,
 * titles and paging numbers. With no list information, it emits placeholder content generated from
 * the product details default XML.
 */
#region

using System;
using System.Text;
using System.Xml;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.Relations;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection;
using ZalmeLin.Framework.CommonUtils;

#endregion

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection
{
	public class ProductListContentBlock : ContentBlock
	{
		/// <summary>
		/// Serves as the initial and fallback page size, and as the item count in GetDefaultXml's
		/// page calculation.
		/// </summary>
		public static readonly int DefaultProductPerPage = 20;


		private ProductRenderContentBlock productRender;

		private ProductListViewType viewType = ProductListViewType.Thumbnail;
		private bool showNormalPriceForSpecialOffers = true;
		private string textBeforeSpecialOfferNormalPrice = "Was: ";
		private string textBeforeSpecialOfferDiscountedPrice = "Now: ";
		private string specialOfferTitle = "Special Offer";
		private string featuredProductTitle = "Featured Product";
		private int productsPerPage = DefaultProductPerPage;
		private string emptyListMessage = "There are no products in the list!";
		private bool displayEmptyMessage = true;
	    private bool showShortDescription = true;
        private bool showPrice = true;

		private ProductListInformation productListInformation = null;

		public ProductListContentBlock()
			: base()
		{
			this.productRender = (ProductRenderContentBlock)CreateAggregatedBlock(typeof(ProductRenderContentBlock));

			// The render block is created once and reused; its pattern name matches the
			// product-item name that GetDefaultXml gives to placeholder items.
			this.productRender.PatternName = "product-item";
		}

        protected ProductRenderContentBlock ProductRender
		{
			get { return this.productRender; }
		}

		public ProductListViewType ViewType
		{
			get { return viewType; }
			set { viewType = value; }
		}

		/// <summary>
		/// Its integer value indexes simple, featured and specialOffer in
		/// CollectConfigurationParts.
		/// </summary>
		protected virtual ProductListType ListType
		{
			get { return ProductListType.Simple; }
		}

		[IgnoreStoring]
		public ProductListInformation ProductListInformation
		{
			get
			{
				return this.productListInformation;
			}
			set
			{
				this.productListInformation = value;
			}
		}

		/// <summary>
		/// The base list never refreshes, so its ProductListInformation stays whatever was assigned
		/// from outside; subclasses override this to load the list before rendering.
		/// </summary>
		protected virtual void RefreshProductListInformation()
		{
			return;
		}

	    public override XmlElement DataToXml(ICmsGeneratorContext context)
	    {
	        // The refresh runs before the null check, so a subclass can supply the list on every
	        // render.
	        this.RefreshProductListInformation();

	        XmlElement xmlElementThis = base.DataToXml(context);
	        XmlElement xmlElementItems = xmlElementThis.CreateElement("items");

	        if (this.ProductListInformation == null)
	        {
	            // Without list information, the generated default list is used instead of real
	            // products.
	            xmlElementThis.AppendNodes(this.GetDefaultXml().ChildNodes);
	            return xmlElementThis;
	        }

	        foreach (Product product in this.ProductListInformation.Products)
	        {
	            // Setting the product also resets the render block's ProductId, so each pass
	            // renders exactly the product given.
	            this.ProductRender.SetCurrentProduct(product);
	            XmlElement xmlElementProduct = this.ProductRender.DataToXml(context);
	            xmlElementItems.AppendElement(xmlElementProduct);
	        }

	        xmlElementThis.AppendTextElement("old-price-text", TextBeforeSpecialOfferNormalPrice);
	        xmlElementThis.AppendTextElement("new-price-text", this.TextBeforeSpecialOfferDiscountedPrice);
	        // Written as the strings True or False rather than through AppendBoolElement.
	        xmlElementThis.AppendTextElement("show-old-price", this.ShowNormalPriceForSpecialOffers ? "True" : "False");

	        xmlElementThis.AppendTextElement("special-offer-title", SpecialOfferTitle);
	        xmlElementThis.AppendTextElement("featured-product-title", FeaturedProductTitle);
	        xmlElementThis.AppendTextElement("empty-list-message", this.EmptyListMessage);
	        xmlElementThis.AppendIntElement("pages-count", this.ProductListInformation.PagesCount);
	        xmlElementThis.AppendIntElement("page-number", this.ProductListInformation.PageNumber);
	        return xmlElementThis;
	    }

        protected override void CollectConfigurationParts(ContentBlockConfigurationParts parts)
        {
            // ViewType indexes thumbnail or table, and ListType indexes simple, featured or
            // specialOffer; the price and no-price fields are always opposite.
            parts.AddLayout((int)ViewType, "thumbnail", "table");
            parts.AddLayout((int)ListType, "simple", "featured", "specialOffer");
            parts.AddField("empty-message", DisplayEmptyMessage);
            parts.AddField("short-description", ShowShortDescription);
            parts.AddField("price", ShowPrice);
            parts.AddField("no-price", !ShowPrice);
            parts.AddField("show-old-price", ShowNormalPriceForSpecialOffers);
            parts.AddField("buy-block", IsBuyBlockPresent);
        }

        protected override void CollectConfigurationData(ContentBlockConfigurationData data)
        {
            base.CollectConfigurationData(data);

            data.Add("empty-message", EmptyListMessage);
            data.Add("special-offer-title", SpecialOfferTitle);
            data.Add("featured-product-title", FeaturedProductTitle);
            // When normal prices for special offers are hidden, both price captions are sent empty
            // while the stored texts are kept.
            data.Add("new-price-text", ShowNormalPriceForSpecialOffers ? TextBeforeSpecialOfferDiscountedPrice : string.Empty);
            data.Add("old-price-text", ShowNormalPriceForSpecialOffers ? TextBeforeSpecialOfferNormalPrice : string.Empty);
            data.Add("product-thumbnails-per-line", ProductThumbnailsPerLine.ToString());
        }

	    /// <summary>
	    /// Builds placeholder content: ProductsPerPage copies of the product details default XML,
	    /// formatted with product-item, inside an items element, followed by pages-count and a
	    /// page-number of 1. The joined string is parsed by LoadXml, so the repeated copies must
	    /// form well-formed XML.
	    /// </summary>
	    private XmlElement GetDefaultXml()
		{
			StringBuilder productsXml = new StringBuilder();

			string productDatail = String.Format(ProductDetailsContentBlock.DefaultProductDatailsXml, "product-item");
			for (int i = 0; i < this.ProductsPerPage; i++)
				productsXml.Append(productDatail);

			// The page count is DefaultProductPerPage divided by ProductsPerPage, rounded up. For
			// example, 20 per page gives 1, 8 per page gives ceil(2.5) = 3, and 30 per page gives
			// 1.
			int pages = (int)System.Math.Ceiling((double)ProductListContentBlock.DefaultProductPerPage / this.ProductsPerPage);

			string defaultXmlString = 
@"<product-list>
									<items>
										{0}					
									</items>
									<pages-count>{1}</pages-count>
									<page-number>1</page-number>
								</product-list>";

			string productListDefault = String.Format(defaultXmlString, productsXml.ToString(), pages);

			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(productListDefault);

			return xmlDocument.DocumentElement;
		}

		public bool ShowNormalPriceForSpecialOffers
		{
			get { return showNormalPriceForSpecialOffers; }
			set { showNormalPriceForSpecialOffers = value; }
		}

		public string TextBeforeSpecialOfferNormalPrice
		{
			get { return textBeforeSpecialOfferNormalPrice; }
			set { textBeforeSpecialOfferNormalPrice = value; }
		}

		public string TextBeforeSpecialOfferDiscountedPrice
		{
			get { return textBeforeSpecialOfferDiscountedPrice; }
			set { textBeforeSpecialOfferDiscountedPrice = value; }
		}

		public string SpecialOfferTitle
		{
			get { return specialOfferTitle; }
			set { specialOfferTitle = value; }
		}

		public string FeaturedProductTitle
		{
			get { return featuredProductTitle; }
			set { featuredProductTitle = value; }
		}

		public int ProductsPerPage
		{
			get { return productsPerPage; }
			set
			{
				productsPerPage = value;
				// Values below 1 are replaced by DefaultProductPerPage, which keeps
				// GetDefaultXml's division and loop valid; for example, 0 or -5 becomes 20.
				if (this.productsPerPage<1)
				{
					this.productsPerPage = ProductListContentBlock.DefaultProductPerPage;
				}
			}
		}

		public string EmptyListMessage
		{
			get { return emptyListMessage; }
			set { emptyListMessage = value; }
		}

		public bool DisplayEmptyMessage
		{
			get { return displayEmptyMessage; }
			set { displayEmptyMessage = value; }
		}

		public bool ShowShortDescription
		{
		    get { return showShortDescription; }
            set { showShortDescription = value; }
		}

        public bool ShowPrice
        {
            get { return showPrice; }
            set { showPrice = value; }
        }

		protected bool IsBuyBlockPresent
		{
			// The buy block needs both a shopping cart and ShowPrice.
			get { return this.IsShoppingCartPresent && this.ShowPrice;  }
		}
	}
}
