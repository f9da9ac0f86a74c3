using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DB;
using ZalmeLin.OrderManagement;
using ZalmeLin.OrderManagement.OrderGroupEditor;
using ZalmeLin.ProductManagement;
using ZalmeLin.ReportManagement;
using ZalmeLin.ReportManagement.OrderReportEditor;
using ZalmeLin.ReportManagement.OrderSummaryReportEditor;

namespace ZalmeLin.Tests.Orders
{
	using Catalogue = ZalmeLin.ProductManagement.Catalogue;

	/// <summary>
	/// Orders in a catalogue made from the blank schema: state changes by drag and drop, archiving,
	/// and the totals of the order reports.
	/// </summary>
	public class OrderTests : IDisposable
	{
		private string fileName = Path.GetTempFileName();
		private IConnection connection;

		public OrderTests()
		{
			try
			{
				Assert.NotNull(FeatureSet.Features);
			}
			catch (InvalidOperationException)
			{
				FeatureSet.Initialize(new DesingTimeFeatures());
			}
			try
			{
				string settingsFolder = Path.Combine(Path.GetTempPath(), "zl-order-tests");
				LocationUtils.Initialize(settingsFolder, settingsFolder, false);
			}
			catch (InvalidOperationException)
			{
				// already initialized by another test class
			}
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			string schema = null;
			while (folder != null && schema == null)
			{
				string candidate = Path.Combine(folder, Path.Combine("AppData", Path.Combine("BlankProductCatalogueDataBase", "ProductCatalogue.sql")));
				schema = File.Exists(candidate) ? candidate : null;
				folder = Path.GetDirectoryName(folder);
			}
			using (Stub.Jet.OleDb.OleDbConnection raw = new Stub.Jet.OleDb.OleDbConnection("Data Source=" + fileName))
			{
				raw.Open();
				Stub.Jet.OleDb.OleDbCommand command = raw.CreateCommand();
				command.CommandText = File.ReadAllText(schema);
				command.ExecuteNonQuery();
			}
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

		private Order NewOrder(int serverId, int daysAgo, OrderState state, double grandTotal)
		{
			Order order = new Order();
			order.Insert();
			order.ServerId = serverId;
			order.PlacedDate = DateTime.Now.AddDays(-daysAgo);
			order.OrderState = state.ToString();
			order.GrandTotal = grandTotal;
			order.Save();
			return order;
		}

		private void NewTotal(Order order, int totalTypeId, double value)
		{
			OrderTotal total = new OrderTotal();
			total.Insert();
			total.OrderId = order.Id;
			total.TotalTypeId = totalTypeId;
			total.TotalValue = value;
			total.Save();
		}

		private ArrayList ReadOrders(OrderState state)
		{
			OrderCollection orders = new OrderCollection();
			orders.StateFilter = state;
			using (DBReader reader = new DBReader(connection, orders.DefaultSelectQuery))
			{
				orders.Read(reader);
			}
			ArrayList serverIds = new ArrayList();
			foreach (Order order in orders.Rows)
			{
				serverIds.Add(order.ServerId);
			}
			serverIds.Sort();
			return serverIds;
		}

		private static DragEventArgs Dragging(params Order[] orders)
		{
			DataObject data = new DataObject();
			data.SetData(typeof(ArrayList), new ArrayList(orders));
			return new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
		}

		[Fact]
		public void OrderDroppedOnAStateIsStoredInThatState()
		{
			Order order = NewOrder(101, 0, OrderState.Placed, 12.0);

			EditDispatchedOrdersAction dispatched = new EditDispatchedOrdersAction();
			DragEventArgs e = Dragging(order);
			Assert.True(dispatched.IsDragAccepted(e));
			dispatched.Drop(e);

			Assert.Empty(ReadOrders(OrderState.Placed));
			Assert.Equal(new ArrayList(new int[] { 101 }), ReadOrders(OrderState.Dispatched));
		}

		[Fact]
		public void OnlyFinishedOrdersAreAcceptedForTheArchive()
		{
			EditArchivedOrdersAction archived = new EditArchivedOrdersAction();

			Assert.False(archived.IsDragAccepted(Dragging(NewOrder(1, 0, OrderState.Placed, 1))));
			Assert.False(archived.IsDragAccepted(Dragging(NewOrder(2, 0, OrderState.Dispatched, 1))));
			Assert.True(archived.IsDragAccepted(Dragging(NewOrder(3, 0, OrderState.Completed, 1))));
			Assert.True(archived.IsDragAccepted(Dragging(NewOrder(4, 0, OrderState.Cancelled, 1))));
			Assert.True(archived.IsDragAccepted(Dragging(NewOrder(5, 0, OrderState.Returned, 1))));
		}

		[Fact]
		public void FinishedOrdersOlderThanTheArchivePeriodAreArchived()
		{
			NewOrder(1, 30, OrderState.Completed, 1);
			NewOrder(2, 30, OrderState.Cancelled, 1);
			NewOrder(3, 30, OrderState.Returned, 1);
			NewOrder(4, 30, OrderState.Placed, 1);
			NewOrder(5, 1, OrderState.Completed, 1);

			OrderCatalogue.ActiveInstance.ArchiveOrders();

			Assert.Equal(new ArrayList(new int[] { 1, 2, 3 }), ReadOrders(OrderState.Archived));
			Assert.Equal(new ArrayList(new int[] { 4 }), ReadOrders(OrderState.Placed));
			Assert.Equal(new ArrayList(new int[] { 5 }), ReadOrders(OrderState.Completed));
		}

		[Fact]
		public void OrdersReportTotalsTheOrdersOfTheChosenState()
		{
			NewOrder(1, 2, OrderState.Completed, 10.5);
			NewOrder(2, 1, OrderState.Completed, 20.0);
			NewOrder(3, 1, OrderState.Placed, 5.0);

			OrderReportEditorTask report = new OrderReportEditorTask();
			report.StateFilter = OrderState.Completed;

			Assert.Equal(2, report.OrderCount);
			Assert.Equal(30.5, report.TotalValue, 6);
		}

		[Fact]
		public void OrdersSummaryAddsTheTotalsAndCountsTheStates()
		{
			Order first = NewOrder(1, 0, OrderState.InProgress, 12.0);
			NewTotal(first, OrderCatalogue.OrderSubTotalId, 10.0);
			NewTotal(first, OrderCatalogue.OrderTaxTotalId, 2.0);
			Order second = NewOrder(2, 0, OrderState.Cancelled, 7.0);
			NewTotal(second, OrderCatalogue.OrderSubTotalId, 5.0);
			NewTotal(second, OrderCatalogue.OrderShippingTotalId, 2.0);

			OrderSummoryInfo summary = new OrderSummoryInfo();
			summary.Handle(first);
			summary.Handle(second);

			Assert.Equal(15.0, summary.ProductTotal, 6);
			Assert.Equal(2.0, summary.TaxTotal, 6);
			Assert.Equal(2.0, summary.DeliveryTotal, 6);
			Assert.Equal(19.0, summary.GrandTotal, 6);
			Assert.Equal(1, summary.InProgressOrdersCount);
			Assert.Equal(1, summary.CancelledOrdersCount);
		}
		[Fact]
		public void OrderDetailsSheetPaintsEveryItemDownThePage()
		{
			PrintableCollection sheet = new PrintableCollection();
			DocString first = new DocString("Customer Details");
			DocMultiString product = new DocMultiString(new string[] { "M1", "Mug", "2", "5.00" });
			DocString last = new DocString("Grand Total: 10.00");
			sheet.Add(first);
			sheet.Add(product);
			sheet.Add(last);

			using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(800, 1000))
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(page))
			{
				PaintData paintData = new PaintData(graphics, new System.Drawing.Rectangle(50, 50, 700, 900), 50, false);
				int position = 0;
				while (position < sheet.Count)
				{
					position = sheet.PrintNext(paintData);
				}
			}

			Assert.False(sheet.HasMorePages);
			Assert.True(first.Top > 50);
			Assert.True(product.Top > first.Top);
			Assert.True(last.Top > product.Top);
		}
	}
}
