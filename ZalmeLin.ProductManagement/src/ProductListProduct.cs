/*
 * A row that places a product in a product list at a position. The pair ProductId and
 * ProductListId is the key, ListPosition is named as the forced order column, and
 * GetRelatedProduct resolves the product through the active catalogue. ProductId is virtual so a
 * subclass can react when it is assigned.
 */
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement {
    public class ProductListProduct : DbRowEntity {

        private int productId;
        private int productListId;
        private int listPosition;

        #region Constructors

        public ProductListProduct() {
        }
        #endregion

        public virtual int ProductId {
            get {
                return productId;
            }
            set {
                productId = value;
            }
        }

        public int ListPosition {
            get {
                return listPosition;
            }
            set {
                listPosition = value;
            }
        }

        public int ProductListId {
            get {
                return productListId;
            }
            set {
                productListId = value;
            }
        }

        /// <summary>
        /// Because the pair is the key, a product can sit in several lists but only once in each.
        /// </summary>
        public override IList GetPkNames() {
            ArrayList pkNames = new ArrayList();
            pkNames.Add("ProductId");
            pkNames.Add("ProductListId");
            return pkNames;
        }

        protected override string GetForsedOrderColumnName() {
            return "ListPosition";
        }

        public Product GetRelatedProduct() {
            return Catalogue.ActiveInstance.GetProductById(ProductId);
        }



    }
}
