/*
 * Loads the product lines of one order by appending an OrderId condition to the framework's
 * default select.
 */
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.OrderManagement
{
    public class OrderProductCollection : AbstractDbObjectEntity
    {
        /// <summary>
        /// Defaults to 1, so a collection whose OrderId is never set still filters on order 1.
        /// </summary>
        int orderId = 1;

        public OrderProductCollection()
        {

        }
        protected override string RowClassName
        {
            get
            {
                return typeof(OrderProduct).FullName;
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

        /// <summary>
        /// Builds the same OrderId filter for any id without changing the stored OrderId.
        /// </summary>
        public string GetOrderIdSelectedQuery(int orderId)
        {
            return base.GetDefaultSelectQuery() + " where OrderId=" + orderId;
        }
    }
}
