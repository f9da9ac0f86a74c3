/*
 * The constructor initializes features and location settings once per process, ignoring
 * InvalidOperationException when they are already set. It builds a blank Jet catalogue in a temp
 * file with one product, makes it the active product and order catalogue, and starts the order
 * server script on a local port. Download runs the HTTP fetch, unzip and order handling on a
 * worker thread while DownloadOrdersDialog is shown modally. A timer on the dialog thread harvests
 * the error window and closes the dialog when the worker ends, and the worker's exception is
 * rethrown. Dispose undoes the setup.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.DB;
using ZalmeLin.Integration.Orders;
using ZalmeLin.OrderManagement;
using ZalmeLin.ProductManagement;
using ZalmeLin.Registration;

namespace ZalmeLin.Tests.Integration
{
	/// <summary>
	/// Downloading the shop's orders from the order server stand-in (on 127.0.0.1) into a catalogue made
	/// from the blank schema: the steps behind the licence check, as the order loader runs them (on a
	/// download thread, under the download dialog).
	/// </summary>
	public class OrderDownloadTests : IDisposable
	{
		private string fileName = Path.GetTempFileName();
		private IConnection connection;
		private LocalServer server;
		private ArrayList errorWindowRows = new ArrayList();
		private bool errorWindowOnDialogThread;

		public OrderDownloadTests()
		{
			try
			{
				// Reading FeatureSet.Features throws InvalidOperationException when no features
				// are set, which triggers initialization here.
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
			ZalmeLin.Tests.Jet.BlankCatalogueTests.CreateBlankCatalogue(fileName);
			using (Stub.Jet.OleDb.OleDbConnection raw = new Stub.Jet.OleDb.OleDbConnection("Data Source=" + fileName))
			{
				raw.Open();
				Stub.Jet.OleDb.OleDbCommand command = raw.CreateCommand();
				// a monitored product, 10 in stock, alerting at 9 or less
				command.CommandText = "INSERT INTO [Product] (Id, Name, StockItemId, CategoryId, ForSale, MeasureUnitId, Quantity, Price, MinQuantityInStock, IsMonitoredItem, ProductSellingTypeId) VALUES (7, 'Blue Mug', 'MUG-1', 0, 1, 1, 10, 7, 9, 1, 0)";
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
			DownloadOrdersDialog dialog = new DownloadOrdersDialog();
			Exception failure = null;
			Thread download = new Thread(delegate()
			{
				try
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

					OrderParsingContext context = new OrderParsingContext();
					// AllDataLoad ends the dialog with false once the handler has processed all
					// the data.
					context.AllDataLoad += delegate { dialog.End(false); };
					// The response is a zip archive. It is decompressed from memory and handed to
					// OrderHandler.
					new OrderHandler(context).Handle(ZipUtils.DecompressZip(new MemoryStream(data)));
				}
				catch (Exception e)
				{
					failure = e;
				}
			});
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					// The check errorWindowRows.Count == 0 makes the window's rows be read only
					// once. Column 1 of each row holds the text asserted later.
					if (form is OrderErrorWindow && form.Visible && errorWindowRows.Count == 0)
					{
						// InvokeRequired is false only when the window belongs to this thread,
						// which is the dialog's UI thread.
						errorWindowOnDialogThread = !form.InvokeRequired;
						foreach (DataRow row in ((DataTable)FindGrid(form).DataSource).Rows)
						{
							errorWindowRows.Add(row[1]);
						}
						// BeginInvoke defers closing the window until after the tick handler
						// returns.
						form.BeginInvoke(new MethodInvoker(form.Close));
					}
				}
				// Once the worker has ended, closing the dialog makes ShowDialogUnderTopFrame
				// return.
				if (!download.IsAlive)
				{
					timer.Stop();
					dialog.Close();
				}
			};
			// Starting the thread in Shown ensures the dialog is displayed before the worker can
			// call End on it.
			dialog.Shown += delegate
			{
				download.Start();
				timer.Start();
			};
			dialog.ShowDialogUnderTopFrame();
			timer.Dispose();
			dialog.Dispose();
			if (failure != null)
			{
				// An exception caught on the worker is rethrown on the test thread so the test
				// fails with it.
				throw failure;
			}
		}

		private static GridEX FindGrid(Control control)
		{
			foreach (Control child in control.Controls)
			{
				// Searches depth first and returns the first GridEX found in control order, or
				// null if there is none.
				GridEX grid = child as GridEX ?? FindGrid(child);
				if (grid != null)
				{
					return grid;
				}
			}
			return null;
		}

		[Fact]
		public void DownloadedOrderIsSavedInMajorUnitsWithAKnownShippingMethod()
		{
			Download();

			OrderCollection orders = OrderCatalogue.ActiveInstance.GetAllOrdrs();
			Assert.Equal(1, orders.Rows.Count);
			Order order = (Order)orders.Rows[0];
			Assert.Equal(501, order.ServerId);
			// The totals are in major units, compared to 6 decimal places: 21.49 subtotal + 4.5
			// delivery = 25.99.
			Assert.Equal(25.99, order.GrandTotal, 6);
			Assert.Equal(21.49, OrderCatalogue.ActiveInstance.GetSubTotalByID(order.Id), 6);
			Assert.Equal(4.5, OrderCatalogue.ActiveInstance.GetDeliveryChargesByID(order.Id), 6);
			// the server's shipping method 77 is unknown here: the catalogue's first one stands in
			Assert.Equal(((Shipping)ZalmeLin.ProductManagement.Catalogue.ActiveInstance.Shippings.Rows[0]).Id, order.ShippingMethodId);
		}

		[Fact]
		public void StockIsDecrementedAndTheUnknownProductAndTheStockAlertAreListedInTheErrorWindow()
		{
			Download();

			// 10 − 8 = 2 mugs were ordered, and the remaining 8 is why the first error row names
			// Blue Mug and 8.
			Assert.Equal(8, ZalmeLin.ProductManagement.Catalogue.ActiveInstance.GetProductByStockItemId("MUG-1").Quantity);
			Assert.True(errorWindowOnDialogThread);
			Assert.Equal(2, errorWindowRows.Count);
			Assert.Contains("Blue Mug", (string)errorWindowRows[0]);
			Assert.Contains("8", (string)errorWindowRows[0]);
			Assert.Contains("Lost Teapot", (string)errorWindowRows[1]);
		}

		[Fact]
		public void DownloadingStopsAtTheLicenceCheckWithoutAValidLicence()
		{
			FindLicenseEventHandler previous = LicenseUtils.FindLicenseHandler;
			// The handler is swapped for one that gives NullLicense and is restored in finally.
			LicenseUtils.FindLicenseHandler = delegate(object sender, FindLicenseEventArgs e) { e.License = NullLicense.Instance; };
			ArrayList shown = new ArrayList();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					// Each new visible modal form is answered Yes once, and setting DialogResult
					// closes it.
					if (form.Visible && form.Modal && !shown.Contains(form))
					{
						// "register now?": yes; then the refusal's message is closed
						shown.Add(form);
						form.DialogResult = DialogResult.Yes;
					}
				}
			};
			timer.Start();
			try
			{
				new OrderLoader().DownloadOrders();
			}
			finally
			{
				timer.Dispose();
				LicenseUtils.FindLicenseHandler = previous;
			}

			// Exactly two modal forms appear, neither of them the download dialog, and no order is
			// saved.
			Assert.Equal(2, shown.Count);
			foreach (Form form in shown)
			{
				Assert.IsNotType<DownloadOrdersDialog>(form);
			}
			Assert.Empty(OrderCatalogue.ActiveInstance.GetAllOrdrs().Rows);
		}

		[Fact]
		public void OrdersDownloadedBeforeAreNotSavedAgain()
		{
			Download();

			// The second download of the same orders throws InfoException and still leaves only
			// one order.
			Assert.Throws<InfoException>(delegate { Download(); });
			Assert.Equal(1, OrderCatalogue.ActiveInstance.GetAllOrdrs().Rows.Count);
		}
	}
}
