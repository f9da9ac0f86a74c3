/*
 * Loads the FeaturedProduct rows that belong to the catalogue's featured product list.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.ProductManagement {
    public class FeaturedProductCollection : AbstractDbObjectEntity {
        public FeaturedProductCollection() {
        }

        protected override string RowClassName {
            get {
                return typeof(FeaturedProduct).FullName;
            }
        }

        /// <summary>
        /// Appends a list filter to the base query. Example: with FeaturedProductListId 5, the
        /// query ends in " WHERE ProductListId = 5".
        /// </summary>
        protected override string GetDefaultSelectQuery() {
            return base.GetDefaultSelectQuery()+String.Format(" {0}{1}", 
                    " WHERE ProductListId = ", Catalogue.FeaturedProductListId);

        }


    }
}
