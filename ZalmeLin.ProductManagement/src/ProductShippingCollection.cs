/*
 * Loads the ProductShipping rows of one product and rewrites their ProductId whenever the parent
 * Product changes.
 */
namespace ZalmeLin.ProductManagement
{
using System;
using ZalmeLin.Framework;

public class ProductShippingCollection : AbstractDbObjectEntity {

	private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductShipping, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

	protected override string RowClassName {
		get {
			return ROW_CLASS_NAME;
		}
	}
protected override string GetDefaultSelectQuery() {

		// The caller must bind :Id to the product whose shipping rows are wanted.
		return base.GetDefaultSelectQuery() + " WHERE ProductId = :Id";
	}
        
        protected override void AfterParentEntityChanged() {
            
            // A parent entity that is not a Product throws InvalidCastException here.
            foreach (ProductShipping productShipping in rows) {
                productShipping.ProductId = ((Product)ParentEntity).Id;
            }
        }
}
}
