/*
 * Narrows the inherited product query with AND to one category, bound through :Id, and, when
 * FilteredForWeb is set before the query is built, to products with ShowOnWeb true.
 */
namespace ZalmeLin.ProductManagement
{
using ZalmeLin.Framework;
using System.Text;

public class ProductInCategoryCollection : ProductCollection {
		
		public bool FilteredForWeb
		{
			get { return filteredForWeb; }
			set { filteredForWeb = value; }
		}

        private bool filteredForWeb = false;
	
		protected override string GetDefaultSelectQuery()
		{
			StringBuilder result = new StringBuilder();
						
			result.Append(base.GetDefaultSelectQuery());			
			result.Append(" AND CategoryId = :Id");

			if (filteredForWeb)
			{
				result.Append(" AND  ShowOnWeb=true");
			}	
			
			return result.ToString();
		}
}
}
