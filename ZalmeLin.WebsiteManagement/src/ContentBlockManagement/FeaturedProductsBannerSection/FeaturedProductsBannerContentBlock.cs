/*
 * Banner block whose products are the catalogue's featured products list. The list is read from
 * Catalogue.ActiveInstance each time Products is evaluated, so each DataToXml call sees the
 * current list. It supplies "BESTSELLERS" as the fallback title and a fixed editing tip.
 */
using ZalmeLin.ProductManagement;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.FeaturedProductsBannerSection
{
	public class FeaturedProductsBannerContentBlock : AbstractBannerContentBlock
	{
		#region Constructors

		public FeaturedProductsBannerContentBlock()
		{
		}

		#endregion

	    #region Properties

        public override string DefaultTitle => "BESTSELLERS";

        public override ProductCollection Products
        {
            get
            {
                ProductList featured = Catalogue.ActiveInstance.FeaturedProductsList;

                return featured.ProductsInListCollectionForWeb;
            }
        }

        public override string DefaultTip => "Please enter the heading Title for Featured Products page section.  A product can be added to the Featured Products List in Product Lists.  Please go to Catalogue and click Product Lists to add a product to the Featured Products List.";

        #endregion
    }
}
