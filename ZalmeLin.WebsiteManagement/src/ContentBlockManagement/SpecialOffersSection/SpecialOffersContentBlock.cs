/*
 * A product-list content block whose products are always the web-visible entries of the active
 * catalogue's special-offers list, reported as the SpecialOffer list type.
 */
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.SpecialOffersSection
{
	/// <summary>
	/// Summary description for SpecialOffersContentBlock.
	/// </summary>
	public class SpecialOffersContentBlock : ProductListContentBlock
	{
		protected override void RefreshProductListInformation()
		{
			ProductList specialOffers = Catalogue.ActiveInstance.SpecialOffersProductsList;
			// The single-page constructor is used, so every special offer sits on page 1.
			ProductListInformation = new ProductListInformation(specialOffers.ProductsInListCollectionForWeb);
		}

		protected override ProductListType ListType
		{
			get { return ProductListType.SpecialOffer; }
		}
	}
}
