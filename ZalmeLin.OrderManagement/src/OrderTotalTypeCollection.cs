/*
 * Loads every order total type, because the override adds no condition to the base select.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.OrderManagement {
    public class OrderTotalTypeCollection :AbstractDbObjectEntity {
        public OrderTotalTypeCollection()
        {

        }
        protected override string RowClassName
        {
            get
            {
                return typeof(OrderTotalType).FullName;
            }
        }

        protected override string GetDefaultSelectQuery()
        {
            return base.GetDefaultSelectQuery();
        }
    }
}
