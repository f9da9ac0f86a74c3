using System;
using System.IO;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.DB;
using ZalmeLin.Integration.Orders;
using ZalmeLin.OrderManagement;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.Tests.Integration
{
	/// <summary>
	/// Downloading the shop's orders from the order server stand-in (on 127.0.0.1) into a catalogue made
	/// from the blank schema: the steps behind the licence check, as the order loader runs them.
	/// </summary>
	public class OrderDownloadTests : IDisposable
	{
		private string fileName = Path.GetTempFileName();
		private IConnection connection;
		private LocalServer server;

		public OrderDownloadTests()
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
			using (Stub.Jet.OleDb.OleDbConnection raw = new Stub.Jet.OleDb.OleDbConnection("Data Source=" + fileName))
			{
				raw.Open();
				Stub.Jet.OleDb.OleDbCommand command = raw.CreateCommand();
				command.CommandText = File.ReadAllText(LocalServer.FindRepositoryFile("AppData/BlankProductCatalogueDataBase/ProductCatalogue.sql"));
				command.ExecuteNonQuery();
			}
			connection = new ConnectionFactory().CreateConnection("ProductCatalogue", DataProviderTypes.JET, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName);
			ZalmeLin.ProductManagement.Catalogue catalogue = new ZalmeLin.ProductManagement.Catalogue(connection, null);
			ZalmeLin.ProductManagement.Catalogue.ActiveInstance = catalogue;
			OrderCatalogue.ActiveInstance = new OrderCatalogue(catalogue);

			server = new LocalServer("\"{0}\" \"{1}\" {2}",
				LocalServer.FindRepositoryFile("stubs/servers/order_server.py"), LocalServer.FindRepositoryFile("stubs/servers/orders.xml"));
		}

		public void Dispose()
		{
			server.Dispose();
			OrderCatalogue.ActiveInstance = null;
			ZalmeLin.ProductManagement.Catalogue.ActiveInstance = null;
			connection.Dispose();
			File.Delete(fileName);
		}

		private void Download()
		{
			HttpOrder httpOrder = new HttpOrder();
			httpOrder.FullUrl = string.Format("http://127.0.0.1:{0}/shop/manager/order/download", server.Port);
			httpOrder.ShopDigest = "digest";
			httpOrder.HostNameParameter = "shop.example.org";
			httpOrder.StartDate = HttpOrder.DateTimeToServerString(new DateTime(2026, 1, 1));
			httpOrder.EndDate = HttpOrder.DateTimeToServerString(new DateTime(2026, 12, 31));
			httpOrder.Status = "A";
			httpOrder.OnlyNew = "Y";
			byte[] data = httpOrder.GetResponseAsBytes();

			OrderHandler orderHandler = new OrderHandler(new OrderParsingContext());
			orderHandler.Handle(ZipUtils.DecompressZip(new MemoryStream(data)));
		}

		[Fact]
		public void DownloadedOrderIsSavedInMajorUnitsWithAKnownShippingMethod()
		{
			Download();

			OrderCollection orders = OrderCatalogue.ActiveInstance.GetAllOrdrs();
			Assert.Equal(1, orders.Rows.Count);
			Order order = (Order)orders.Rows[0];
			Assert.Equal(501, order.ServerId);
			Assert.Equal(25.99, order.GrandTotal, 6);
			Assert.Equal(21.49, OrderCatalogue.ActiveInstance.GetSubTotalByID(order.Id), 6);
			Assert.Equal(4.5, OrderCatalogue.ActiveInstance.GetDeliveryChargesByID(order.Id), 6);
			// the server's shipping method 77 is unknown here: the catalogue's first one stands in
			Assert.Equal(((Shipping)ZalmeLin.ProductManagement.Catalogue.ActiveInstance.Shippings.Rows[0]).Id, order.ShippingMethodId);
		}

		[Fact]
		public void OrdersDownloadedBeforeAreNotSavedAgain()
		{
			Download();

			Assert.Throws<InfoException>(delegate { Download(); });
			Assert.Equal(1, OrderCatalogue.ActiveInstance.GetAllOrdrs().Rows.Count);
		}
	}
}
