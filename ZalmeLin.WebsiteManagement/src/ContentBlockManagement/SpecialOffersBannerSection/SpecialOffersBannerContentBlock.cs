/*
 * A banner content block that shows the web-visible products of the active catalogue's
 * special-offers list. It has a fixed default title and an editor tip that tells the user where
 * products are added to that list.
 */
using ZalmeLin.ProductManagement;


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.SpecialOffersBannerSection
{
	/// <summary>
	/// Summary description for SpecialOffersBannerContentBlock.
	/// </summary>
	public class SpecialOffersBannerContentBlock : AbstractBannerContentBlock
	{
		public override ProductCollection Products
		{
			get
			{
				// The list is read from the active catalogue on every get, so edits to the
				// special-offers list show without rebuilding the block.
				ProductList specialOffers = Catalogue.ActiveInstance.SpecialOffersProductsList;
				return specialOffers.ProductsInListCollectionForWeb;
			}
		}

		public override string DefaultTitle
		{
			get
			{
				return "Bargains";
			}
		}

		public override string DefaultTip
		{
			get
			{
				return "Please enter the heading Title for Special Offers page section.  A product can be added to the Special Offers List in Product Lists.  Please go to Catalogue and click Product Lists to add a product to the Special Offers List.";
			}
		}
	}
}
