/*
 * Reads how many products each listing page shows. For the category, search and brand pages it
 * finds the page by its pattern name, then finds the product list block inside it by its pattern
 * name. The result is that block's ProductsPerPage setting. When either the page or the block
 * cannot be found, the value is 0. For example, a website without a "page-search-results" page
 * reports 0 for ProductsPerSearchPage.
 */
namespace ZalmeLin.WebsiteManagement
{
	public class ProductsPerPage
	{		
		private static readonly string CategoryPagePatternName = "page-category";
		private static readonly string ProductsByCategoryContentBlockPattentName = "product-list-category";

		private static readonly string SearchPagePatternName = "page-search-results";
		private static readonly string ProductsBySearchContentBlockPattentName = "product-list-search-results";

		private static readonly string BrandsPagePatternName = "page-brand-products";
		private static readonly string ProductsByBrandContentBlockPattentName = "product-list-brand-products";
		
		private Website website;

		public ProductsPerPage(Website website)
		{
			this.website = website;
		}

		public int ProductsPerCategoryPage
		{
			get{ return GetProductsPerPage(CategoryPagePatternName, 
												ProductsByCategoryContentBlockPattentName);
			}
		}

		public int ProductsPerSearchPage
		{
			get{ return GetProductsPerPage(SearchPagePatternName, 
												ProductsBySearchContentBlockPattentName);					
			}
		}

		public int ProductsPerBrandPage
		{
			get{ return GetProductsPerPage(BrandsPagePatternName, 
												ProductsByBrandContentBlockPattentName);					
			}
		}

		private int GetProductsPerPage(string pagePatternName, string contentBlockPatternName)
		{
			// A missing page gives 0 rather than an error, so callers must treat 0 as "not
			// configured".
			Webpage page = website.GetPageByPatternName (pagePatternName);
			if (page == null)
				return 0;

			// An explicit cast throws InvalidCastException if a block with this pattern name has
			// another type. Only a missing block reaches the null check.
			ContentBlockManagement.ProductListSection.ProductListContentBlock productListSection = 
				(ContentBlockManagement.ProductListSection.ProductListContentBlock)page.Content.FindContentBlockByPatternName (contentBlockPatternName);
			if (productListSection == null)
				return 0;

			return productListSection.ProductsPerPage;
		}		
	}
}
