/*
 * Loads order product options and builds a query for the options of one product line.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.OrderManagement
{
    public class OrderProductOptionCollection : AbstractDbObjectEntity
    {
        protected override string RowClassName
        {
            get
            {
                return typeof(OrderProductOption).FullName;
            }
        }

        /// <summary>
        /// This class has no override, so the result is the base select with only the
        /// OrderProductId condition added.
        /// </summary>
        public string GetSelectedProductIdQuery(int orderProductId)
        {
            return this.GetDefaultSelectQuery() + " WHERE OrderProductId=" + orderProductId;
        }

        public OrderProductOptionCollection()
        {

        }
    }
}
