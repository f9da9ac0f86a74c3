/*
 * Loads the ProductOption rows of one product and keeps their ProductId in line with the parent
 * Product. It also builds a query that fetches the option with the highest ListOrder.
 */
namespace ZalmeLin.ProductManagement
{
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

public class ProductOptionCollection : AbstractDbObjectEntity {

	private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductOption, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
    
    #region Props

    protected override string RowClassName 
    {
        get {
            return ROW_CLASS_NAME;
        }
    }
    #endregion

	protected override string GetDefaultSelectQuery() {

		// Narrows the inherited select to one product; the caller must bind the :Id parameter.
		return base.GetDefaultSelectQuery() + " WHERE ProductId = :Id";
	}
        
        protected override void AfterParentEntityChanged() {
            
            // Runs when the parent changes, so every loaded option points at the new product's Id;
            // a parent that is not a Product throws InvalidCastException.
            foreach (ProductOption productOption in rows) {
                productOption.ProductId = ((Product)ParentEntity).Id;
            }
        }
        
        public string GetMaxListOrderSelectQuery()
		{
		    // Same filter as the default query, sorted so the largest ListOrder comes first.
		    string result = base.GetDefaultSelectQuery() + " WHERE ProductId = :Id";
		    result += " ORDER BY ListOrder DESC";
		    // Looks stupid, but while it's the single way to do this form 
		    // work in Access/Jet and in MSSQL 7
		    if (result.StartsWith("SELECT"))
		    {
		        result = result.Replace("SELECT", " SELECT TOP 1 ");
		    }
		    // After the first replacement the text starts with a space, so this branch only runs
		    // for all-lowercase queries. Mixed case such as "Select" is left unchanged.
		    if (result.StartsWith("select"))
		    {
		        result = result.Replace("select", " SELECT TOP 1 ");
		    }
			return result;
		}
}
}
