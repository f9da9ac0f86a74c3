/*
 * Loads the products of one order by appending an OrderId condition to the base select.
 */
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.OrderManagement {
    public class ProductInOrderCollection : AbstractDbObjectEntity {
        /// <summary>
        /// Defaults to 1. The OrderId setter only stores the value and does not refresh the select
        /// query.
        /// </summary>
        int orderId = 1;

        public ProductInOrderCollection()
        {

        }
        protected override string RowClassName
        {
            get
            {
                return typeof(ProductInOrder).FullName;
            }
        }

        protected override string GetDefaultSelectQuery()
        {
            return base.GetDefaultSelectQuery() + " where OrderId=" + orderId;
        }

        [StorageAttributeState(StorageState.ReadOnly)]
        public int OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
    }
}
