/*
 * Loads LslProductReport rows for products at or below their stock threshold by appending a WHERE
 * clause to the base select query.
 */
namespace ZalmeLin.ReportManagement
{
	using ZalmeLin.Framework;
	using ZalmeLin.ProductManagement;

	public class LslProductReportCollection : AbstractDbObjectEntity
	{
		public LslProductReportCollection() {}

		protected override string RowClassName
		{
			get { return (typeof (LslProductReport).FullName); }
		}

		#region Helpers

		protected override string GetDefaultSelectQuery()
		{
			// Both branches require ProductSellingTypeId 0 and check items flagged 1 against their
			// own minimum. With stock monitoring on, items flagged 2 are also checked against the
			// default quantity: a default of 5 lists a flag-2 item holding 5 or fewer.
			Settings settings = ProductManagement.Catalogue.ActiveInstance.GetSettings();
			if (!settings.StockMonitoring)
			{
				string condition = @" WHERE ProductSellingTypeId = 0 AND " + 
					" IsMonitoredItem = 1 AND Quantity <= MinQuantityInStock";
				return base.GetDefaultSelectQuery() + condition;
			}
			else
			{
				string condition = string.Format(@" WHERE ProductSellingTypeId = 0 AND " + 
					"((IsMonitoredItem = 1 AND Quantity <= MinQuantityInStock) OR (IsMonitoredItem = 2 AND Quantity <= {0}))",
					settings.DefaultItemQuantity4Monitoring);
				return base.GetDefaultSelectQuery() + condition;
			}
		}
		#endregion
	}
}
