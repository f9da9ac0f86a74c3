using System;
using System.Collections;
using System.IO;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.DB;
using ZalmeLin.OrderManagement;
using ZalmeLin.ReportManagement;

namespace ZalmeLin.Tests.Reports
{
	using Catalogue = ZalmeLin.ProductManagement.Catalogue;

	/// <summary>
	/// The orders an order report reads for its date range, from a catalogue made from the blank schema.
	/// </summary>
	public class OrderReportCollectionTests : IDisposable
	{
		private string fileName = Path.GetTempFileName();
		private IConnection connection;

		public OrderReportCollectionTests()
		{
			ZalmeLin.Tests.Jet.BlankCatalogueTests.CreateBlankCatalogue(fileName);
			connection = new ConnectionFactory().CreateConnection("ProductCatalogue", DataProviderTypes.JET, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName);
			Catalogue catalogue = new Catalogue(connection, null);
			Catalogue.ActiveInstance = catalogue;
			OrderCatalogue.ActiveInstance = new OrderCatalogue(catalogue);
		}

		public void Dispose()
		{
			OrderCatalogue.ActiveInstance = null;
			Catalogue.ActiveInstance = null;
			connection.Dispose();
			File.Delete(fileName);
		}

		private void NewOrder(int serverId, DateTime placed)
		{
			Order order = new Order();
			order.Insert();
			order.ServerId = serverId;
			order.PlacedDate = placed;
			order.OrderState = OrderState.Completed.ToString();
			order.Error = OrderErrors.Empty.ToString();
			order.Save();
		}

		private int[] ServerIds(string query)
		{
			OrderReportCollection orders = new OrderReportCollection();
			using (DBReader reader = new DBReader(connection, query))
			{
				orders.Read(reader);
			}
			ArrayList serverIds = new ArrayList();
			foreach (OrderReport order in orders.Rows)
			{
				serverIds.Add(order.ServerId);
			}
			serverIds.Sort();
			return (int[])serverIds.ToArray(typeof(int));
		}

		/// <summary>
		/// The completed orders from the 1st of March to the 5th at 18:00.
		/// </summary>
		private static OrderReportCollection CompletedInMarch(bool showAll)
		{
			OrderReportCollection orders = new OrderReportCollection();
			orders.MinDate = new DateTime(2026, 3, 1);
			orders.MaxDate = new DateTime(2026, 3, 5, 18, 0, 0);
			orders.FilterState = OrderState.Completed;
			orders.ShowAll = showAll;
			return orders;
		}

		[Fact]
		public void OrdersPlacedOnTheLastDayBeforeTheRangesEndAreReported()
		{
			NewOrder(1, new DateTime(2026, 3, 1, 10, 0, 0));
			NewOrder(2, new DateTime(2026, 3, 5, 9, 30, 0));
			NewOrder(3, new DateTime(2026, 3, 6, 10, 0, 0));

			Assert.Equal(new int[] { 1, 2 }, ServerIds(CompletedInMarch(false).DefaultSelectQuery));
			Assert.Equal(new int[] { 1, 2 }, ServerIds(CompletedInMarch(true).DefaultSelectQuery));
			Assert.Equal(new int[] { 1, 2 }, ServerIds(CompletedInMarch(false).GetSummarySelectQuery()));
		}
	}
}
