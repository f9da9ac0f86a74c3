/*
 * An immutable holder for one page of a product list: the products, how many go on a page, the
 * page count and the current page number. The short constructors default to a single page holding
 * every product.
 */
using System;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection
{
	/// <summary>
	/// Summary description for ProductListInformation.
	/// </summary>
	public class ProductListInformation
	{
		private ProductCollection products;
		private int productPerPage;
		private int pagesCount;
		private int pageNumber;

		public ProductListInformation()
			:
			this(new ProductCollection())
		{
		}

		public ProductListInformation(ProductCollection products)
			:
			this(products, int.MaxValue, 1, 0)
		{
		}

		public ProductListInformation(ProductCollection products, int productPerPage, int pagesCount, int pageNumber)
		{
			this.products = products;
			this.productPerPage = productPerPage;
			// A negative page count is stored as 0.
			this.pagesCount = Math.Max(pagesCount, 0);
			// The page is raised to at least 1 and then capped by the pagesCount argument: 0 with
			// one page gives 1, 5 with 3 pages gives 3, and any page with pagesCount 0 gives 0.
			this.pageNumber = Math.Min(Math.Max(pageNumber, 1), pagesCount);
		}

		public ProductCollection Products
		{
			get { return products; }
		}

		public int ProductPerPage
		{
			get { return productPerPage; }
		}

		public int PagesCount
		{
			get { return pagesCount; }
		}

		public int PageNumber
		{
			get { return pageNumber; }
		}
	}
}
