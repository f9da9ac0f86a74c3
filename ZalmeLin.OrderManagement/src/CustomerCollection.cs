/*
 * Collection entity whose rows are Customer objects, with a helper that appends an OrderId filter
 * to the default select query.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.OrderManagement
{
	public class CustomerCollection : AbstractDbObjectEntity
	{
		public CustomerCollection()
		{			
		}

		protected override string RowClassName
		{
			get
			{
				return typeof(Customer).FullName;
			}
		}

		public string GetCustomerByOrderIDQuery(int orderId)
		{
			return GetDefaultSelectQuery() + "WHERE OrderId="+orderId;
		}

	}
}
