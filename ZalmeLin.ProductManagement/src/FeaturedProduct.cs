/*
 * A product-list row that copies a snapshot of its product's name, stock item id, quantity,
 * weight, delivery time, price and minimum stock whenever ProductId is assigned. It is stored in
 * the ProductListProduct table, and the copies are read-only properties marked as not visible
 * extra data columns.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement {
    public class FeaturedProduct : ProductListProduct {

        private string productName;
        private string productStockItemId;
        private int productQuantity;
        private double productWeight;
        private int productDeliveryTime;
        private double productPrice;
        private int productMinQuantityInStock;


        public FeaturedProduct() {
        }

        #region Properties
        /// <summary>
        /// Each assignment looks the product up through Catalogue.ActiveInstance, so the active
        /// catalogue must be loaded before the id is set. The copied fields are not refreshed
        /// afterwards: later changes to the product appear only after ProductId is assigned again.
        /// </summary>
        public override int ProductId {
            get { return base.ProductId; }
            set {
                base.ProductId = value;
                Product relatedProduct = GetRelatedProduct();
                productName = relatedProduct.Name;
                productStockItemId = relatedProduct.StockItemId;
                productQuantity = relatedProduct.Quantity;
                productWeight = relatedProduct.Weight;
                productDeliveryTime = relatedProduct.DeliveryTime;
                productPrice = relatedProduct.Price;
                productMinQuantityInStock = relatedProduct.MinQuantityInStock;
            }
        }

        /// <summary>
        /// Storage uses the ProductListProduct table, so featured rows are kept as ordinary
        /// product-list rows.
        /// </summary>
        protected override string GetDbObject() {
            return "ProductListProduct";
        }

        /// <summary>
        /// These properties have no setters, so only the ProductId setter fills them.
        /// </summary>
        [ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
        public string ProductStockItemId {
            get {
                return productStockItemId;
            }
        }

        [ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
        public string ProductName {
            get {
                return productName;
            }
        }

        [ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
        public int ProductQuantity {
            get {
                return productQuantity;
            }
        }

        [ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
        public double ProductWeight {
            get {
                return productWeight;
            }
        }

        [ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
        public int ProductDeliveryTime {
            get {
                return productDeliveryTime;
            }
        }

        [ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
        public double ProductPrice {
            get {
                return productPrice;
            }
        }

        [ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
        public int ProductMinQuantityInStock {
            get {
                return productMinQuantityInStock;
            }
        }



        #endregion
    }
}
