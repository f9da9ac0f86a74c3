/*
 * A product list block fed from the active catalogue's featured products. Before each render, it
 * replaces ProductListInformation with one built from that list's web collection, and it reports
 * the Featured list type, which selects the featured layout.
 */
using ZalmeLin.Framework.Relations;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.FeaturedProductListSection
{
    public class FeaturedProductListContentBlock : ProductListContentBlock
    {
        protected override void RefreshProductListInformation()
        {
            ProductList featuredProductList = Catalogue.ActiveInstance.FeaturedProductsList;
            this.ProductListInformation = new ProductListInformation(featuredProductList.ProductsInListCollectionForWeb);
        }

        protected override ProductListType ListType
        {
            get
            {
                return ProductListType.Featured;
            }
        }
    }
}
