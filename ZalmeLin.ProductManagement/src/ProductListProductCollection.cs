/*
 * Links catalogue products to one product list through link rows. GetCollectionItem finds or
 * builds the link row for a product, and GetExternalItem resolves a link row back to its product
 * through the active catalogue. GetExternalItems gathers the products of every non-deleted row.
 * The selectAll flag, set through SelectAll, decides whether the default select query is limited
 * to the list given by the Id parameter or reads the link rows of all lists.
 */
namespace ZalmeLin.ProductManagement
{
using System;
using ZalmeLin.Framework;
using System.Windows.Forms;
using System.Collections;
using ZalmeLin.ProductManagement.Common;

public class ProductListProductCollection : AbstractDbObjectEntity {

	/// <summary>
	/// Returned by RowClassName as an assembly-qualified type name, so it must be updated if the
	/// row class is renamed or moved to another assembly.
	/// </summary>
	private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductListProduct, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
    
    /// <summary>
    /// Starts false, so the default query filters by list until SelectAll is set to true.
    /// </summary>
    private bool selectAll = false;
    
	protected override string RowClassName {
		get {
			return ROW_CLASS_NAME;
		}
	}
    
    /// <summary>
    /// Adds the ":Id" filter only while selectAll is false; when it is true the base query is
    /// returned unchanged.
    /// </summary>
    protected override string GetDefaultSelectQuery() 
		{
        if (!selectAll) 
        {
			    return base.GetDefaultSelectQuery() + " WHERE ProductListId = :Id";
        }
        else
        {
            return base.GetDefaultSelectQuery();
        }
		}
        
/// <summary>
/// Select content for Featured Only ProductList
/// </summary>
/// <param name="id">ProductId</param>
/// <returns>getProductsFeaturedQuery</returns>
public string FeaturedOnlySelectedQuery (int id)
{
    IEntity row = CreateEmptyRow();
// The column list is the storable property names of an empty row joined with ", ", so the select
// has the same shape as a row.
string names = ObjectUtils.ComposeWithSeparator(((AbstractEntity)row).SimpleStorablePropertyNames, ", ");
// Both ids are formatted into the SQL as numbers, and the list id is the catalogue's featured list
// rather than this collection's own list.
string getProductsFeaturedQuery = string.Format("select {0} from [{1}] WHERE ProductId={2} AND ProductListId={3}", names, DbObject, id, 
                                         ProductManagement.Catalogue.FeaturedProductListId );

    return FixOrderWithWhereSelectBug(getProductsFeaturedQuery);
}


public ProductList ProductList {
		get {
			// The cast throws InvalidCastException if the parent entity is not a ProductList.
			return (ProductList)ParentEntity;
		}
	}
    
public ProductListProduct GetProductListProduct(IEntity extenalItem) {
		// Finds the first row whose ProductId matches the product's Id; the cast throws if
		// extenalItem is not a Product.
		return (ProductListProduct)SelectFirst(new DictionaryEntry[] {new DictionaryEntry("ProductId", ((Product)extenalItem).Id)}, true);
}

	/// <summary>
	/// A missing link gives null, unless createIfNotExist is set; then a new row is built with this
	/// list's Id, the product's Id and index as ListPosition, and it is returned without this
	/// method adding it. The index is used only for new rows.
	/// </summary>
	protected override IEntity GetCollectionItem(IEntity extenalItem, bool createIfNotExist, int index) {
		Product product = (Product) extenalItem;
		
		ProductListProduct productListProduct = (ProductListProduct) SelectFirst(new DictionaryEntry("ProductId", product.Id));

		if (productListProduct == null) {
			if (createIfNotExist) {
				productListProduct = new ProductListProduct();
				productListProduct.ProductListId = ProductList.Id;
				productListProduct.ProductId = product.Id;
				productListProduct.ListPosition = (index);
				return productListProduct;
			}
		}
		
		return productListProduct;
	}
	
	protected override IEntity GetExternalItem(IEntity collectionItem) {
		ProductListProduct productListProduct = (ProductListProduct) collectionItem;		
		return Catalogue.ActiveInstance.GetProductById(productListProduct.ProductId);
	}
    public bool SelectAll 
    {
        get { return selectAll; }
        set { selectAll = value; }
    }
    
    /// <summary>
    /// Skips deleted rows and rows whose product cannot be resolved. For example, three rows with
    /// one deleted and one missing product give an array of one. ArrayList.ToArray throws if an
    /// item is not of externalItemType.
    /// </summary>
    public override Array GetExternalItems(Type externalItemType) {
		ArrayList temp = new ArrayList(rows.Count);
		
		foreach (IEntity row in Rows) {
			if (row.Status != EntityStatus.Deleted) {
				IEntity extenalItem = GetExternalItem(row);
				if (extenalItem != null) {
					temp.Add(extenalItem);
				}
			}
		}
		
		return temp.ToArray(externalItemType);
	}
}
}
