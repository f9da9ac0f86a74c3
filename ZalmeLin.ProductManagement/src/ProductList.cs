/*
 * A product list row with a date range and an enabled flag, whose members are held in
 * productListProducts. ProductsInList reads and writes them through that collection, the two
 * Collection properties wrap them in new ProductCollection objects, and ProductsNotInList is
 * computed against every product in the database.
 */
namespace ZalmeLin.ProductManagement
{
using System;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;
using System.Collections;
using ZalmeLin.Framework.CommonUtils;

public class ProductList : ZalmeLin.ProductManagement.Common.DbRowEntity {

        protected int id;
		protected string description;
		protected DateTime startDate;
		protected DateTime endDate;
		protected bool enabled;
		
		protected ProductListProductCollection productListProducts;
    
		public ProductList()
		{
			
		}
        public int Id {
			get {
				return id;
			}
			set {
				id = value;
			}
		}

		public string Description {
			get {
				return description;
			}
			set {
				description = value;
			}
		}

		public DateTime StartDate {
			get {
				return startDate;
			}
			set {
				startDate = value;
			}
		}
        
        /// <summary>
        /// Formats as four-digit year, month and day joined by dashes, through StringUtils.
        /// </summary>
        public String StartDateAsString 
        {
             get {
                return StringUtils.FormatDateTime(StartDate, "yyyy-MM-dd");
             }
        }

		public DateTime EndDate {
			get {
				return endDate;
			}
			set {
				endDate = value;
			}
		}
    
        public String EndDateAsString 
        {
             get {
                return StringUtils.FormatDateTime(EndDate, "yyyy-MM-dd");
             }
        }

		public bool Enabled {
			get {
				return enabled;
			}
			set {
                if (enabled != value) {
				    enabled = value;
				}
            }
		}
        /// <summary>
        /// One-letter form of Enabled: "Y" when enabled, "N" otherwise.
        /// </summary>
        public String Active {
			get {
                if (!Enabled) {
                    return "N";
                }
                return "Y";
			}
		}

        


        public  String ProductListType 
        {
             get {
                return "F";
             }
        } 
        
       
      
        

    public override IList GetPkNames() {
		ArrayList names = new ArrayList(1);
		
		names.Add("Id");
		return names;
	}
    
    /// <summary>
    /// A new ProductCollection is built on each read from ProductsInList, in the same order.
    /// </summary>
    public ProductCollection ProductsInListCollection
    {
        get
        {
            ProductCollection result = new ProductCollection();
            foreach (Product product in ProductsInList)
                result.Rows.Add(product);
            return result;
        }
    }

    /// <summary>
    /// Перевіряє, чи є у продукту наборні продукти, що не оприлюднені на сайті
    /// </summary>
    private bool IsIntegrityCheckOk(Product product)
    {
        // Starts true and turns false at the first component product found with ShowOnWeb off; a
        // product with no component collection, or whose components cannot be found, stays true.
        bool res = true;
        ProductComponentCollection itemsInSet = Catalogue.ActiveInstance.GetProductComponentCollectionByProductId(product.Id);

        if (itemsInSet != null)
        {
            Product p;

            foreach (ProductComponent cp in itemsInSet)
            {
                p = Catalogue.ActiveInstance.GetProductById(cp.ComponentId);
                if (p != null && !p.ShowOnWeb)
                {
                    res = false;
                    break;
                }
            }
        }
        return res;
    }
    
    /// <summary>
    /// Like ProductsInListCollection but keeps only products with ShowOnWeb set.
    /// </summary>
    public ProductCollection ProductsInListCollectionForWeb
    {
        get
        {
            ProductCollection result = new ProductCollection();
            foreach (Product product in ProductsInList)
            {
                if (product.ShowOnWeb)
                {
                    result.Rows.Add(product);
                }
           }

            return result;
        }
    }

    


    public ProductListProductCollection ProductListProducts 
    {
        get {
            return productListProducts;
        }
        set {
			productListProducts = value;
		}
	}

        
		    [StorageAttributeState(StorageState.NotStorable)]
    public object[] ProductsInList {
		get {
			// Items are cast to Product elsewhere in this class, so the collection's external
			// items are expected to be products.
			return (object[])productListProducts.GetExternalItems(typeof(object));
		}
		set {
			productListProducts.SetExternalItems(value);
		}
	}


        
    /// <summary>
    /// Reads every product from the database on each access, with ShowAllProducts set, then drops
    /// those whose Id is in the list: with products 1, 2 and 3 and a list holding 2, the result is
    /// products 1 and 3; with no productListProducts, all products are returned.
    /// </summary>
    public object[] ProductsNotInList {
		get {
            ProductCollection products = (ProductCollection)ObjectUtils.CreateInstance(typeof(ProductCollection));
            products.ShowAllProducts = true;
			using (DBReader reader = new DBReader(Catalogue.ActiveInstance.Connection, products.DefaultSelectQuery))
                products.Read(reader);
            
            IList productsAsList = products.GetItemsAsList();
            // Ids are gathered first so the filter below compares by Id, not by object identity.
            ArrayList inListIds = new ArrayList();
            if (productListProducts != null) {
                foreach (Product p in ProductsInList)
                    inListIds.Add(p.Id);
            }
            ArrayList notInList = new ArrayList();
            foreach (Product p in productsAsList) {
                if (!inListIds.Contains(p.Id))
                    notInList.Add(p);
            }
            object[] result = new object[notInList.Count];
            notInList.CopyTo(result, 0);
            return result;
		}
	}

    /// <summary>
    /// The list is shown by its description.
    /// </summary>
    public override string ToString()
    {
        return this.Description;
    }

}
}
