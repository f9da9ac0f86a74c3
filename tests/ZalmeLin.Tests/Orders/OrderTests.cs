/*
 * Tests the order screens and reports against a real Jet database file. The constructor makes sure
 * program features and a settings folder exist, writes the blank catalogue schema into a new temp
 * file, and sets the static active Catalogue and OrderCatalogue on a connection to it. Dispose
 * cancels any root task that was started, clears both statics, closes the connection and deletes
 * the file, so every test starts from an empty catalogue. The helpers insert orders, totals,
 * customers and products straight as rows, and ReadOrders reads orders back by state. Windows
 * opened by the code under test are handled by WithWindow, whose timer acts on them while the call
 * that opened them is still running.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DB;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Settings;
using ZalmeLin.OrderManagement;
using ZalmeLin.OrderManagement.OrderEditors;
using ZalmeLin.OrderManagement.OrderGroupEditor;
using ZalmeLin.OrderManagement.OrderSettingsEditor;
using ZalmeLin.ProductManagement;
using ZalmeLin.ReportManagement;
using ZalmeLin.ReportManagement.LslProductReportEditor;
using ZalmeLin.ReportManagement.OrderReportEditor;
using ZalmeLin.ReportManagement.OrderSummaryReportEditor;
using ZalmeLin.ReportManagement.ProductReportEditor;
using ZalmeLin.ReportManagement.WebsiteStatisticsView;
using ZalmeLin.Tests.Framework.EditFlow;

namespace ZalmeLin.Tests.Orders
{
	using Catalogue = ZalmeLin.ProductManagement.Catalogue;

	/// <summary>
	/// Orders in a catalogue made from the blank schema: state changes by drag and drop, archiving,
	/// the orders list, the order editor and settings, the print previews and the reports.
	/// </summary>
	public class OrderTests : IDisposable
	{
		/// <summary>
		/// A new temp file for each test, filled by CreateBlankCatalogue in the constructor and
		/// deleted in Dispose.
		/// </summary>
		private string fileName = Path.GetTempFileName();
		private IConnection connection;
		/// <summary>
		/// Set only by tests that open editors; Dispose cancels it when it is set.
		/// </summary>
		private RootTask root;

		public OrderTests()
		{
			try
			{
				// Reading FeatureSet.Features throws InvalidOperationException while no features
				// are set, and then design-time features are installed; otherwise the features
				// another test class set stay in place.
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
			connection = new ConnectionFactory().CreateConnection("ProductCatalogue", DataProviderTypes.JET, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName);
			Catalogue catalogue = new Catalogue(connection, null);
			// The editors, actions and reports read these two statics, so both are set before any
			// task starts.
			Catalogue.ActiveInstance = catalogue;
			OrderCatalogue.ActiveInstance = new OrderCatalogue(catalogue);
		}

		public void Dispose()
		{
			if (root != null)
			{
				root.Cancel();
			}
			OrderCatalogue.ActiveInstance = null;
			Catalogue.ActiveInstance = null;
			connection.Dispose();
			File.Delete(fileName);
		}

		/// <summary>
		/// The row is inserted, then filled and saved. PlacedDate is now minus daysAgo days, so 1
		/// gives yesterday at the current time and -1 gives tomorrow.
		/// </summary>
		private Order NewOrder(int serverId, int daysAgo, OrderState state, double grandTotal)
		{
			Order order = new Order();
			order.Insert();
			order.ServerId = serverId;
			order.PlacedDate = DateTime.Now.AddDays(-daysAgo);
			order.OrderState = state.ToString();
			order.GrandTotal = grandTotal;
			// Empty marks an order that has no error.
			order.Error = OrderErrors.Empty.ToString();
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

		/// <summary>
		/// Reads with the collection's default query under its state filter, and sorts the server
		/// ids so tests can compare them in order with an expected list.
		/// </summary>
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

		/// <summary>
		/// The orders go into the data under the ArrayList type, and Move is the allowed effect, so
		/// the actions see these orders being moved.
		/// </summary>
		private static DragEventArgs Dragging(params Order[] orders)
		{
			DataObject data = new DataObject();
			data.SetData(typeof(ArrayList), new ArrayList(orders));
			return new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
		}

		private void NewCustomer(Order order, string fullName)
		{
			Customer customer = new Customer();
			customer.Insert();
			customer.OrderId = order.Id;
			customer.FullName = fullName;
			customer.Save();
		}

		/// <summary>
		/// Each product gets its own new category named after its stock id, is monitored, and uses
		/// the normal selling type.
		/// </summary>
		private Product NewProduct(string stockItemId, int quantity, int lowLevel)
		{
			Category category = new Category();
			category.Insert();
			category.Name = stockItemId;
			category.ParentId = Int32.MinValue;
			category.Save(true);
			Product product = new Product();
			product.Insert();
			product.CategoryId = category.Id;
			product.StockItemId = stockItemId;
			product.Name = stockItemId;
			product.Quantity = quantity;
			product.MinQuantityInStock = lowLevel;
			product.IsMonitoredItem = 1;
			product.ProductSellingTypeId = Catalogue.NormalProductSellingTypeId;
			product.Save(true);
			return product;
		}

		/// <summary>
		/// The orders list of the state, started as the order group starts it, on the order catalogue.
		/// </summary>
		private static OrdersEditorTask OpenOrders(RootTask root, OrderState state)
		{
			// Start must succeed before StateFilter is set; the filter selects the rows the list
			// shows.
			OrdersEditorTask orders = new OrdersEditorTask();
			Assert.True(orders.Start(root.CreateChildTaskContext(orders, OrderCatalogue.ActiveInstance)));
			orders.StateFilter = state;
			return orders;
		}

		private delegate void Job();

		/// <summary>
		/// Runs the job; once a window of the given type is up, the action works in it and closes it.
		/// Message boxes are answered with the given button.
		/// </summary>
		private static void WithWindow(Type windowType, DialogResult answer, FormAction action, Job job)
		{
			// A WinForms timer ticks on this thread, so it only fires while the job sits in a
			// modal loop that pumps messages; it checks every 200 ms.
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// Copies the open forms first, because a form closing during the loop would change
				// Application.OpenForms.
				foreach (Form openForm in new ArrayList(Application.OpenForms))
				{
					// The action runs on the first matching window only: it is cleared before it
					// is called, so a tick during the action does not run it again.
					if (windowType.IsInstanceOfType(openForm) && action != null)
					{
						FormAction once = action;
						action = null;
						once(openForm);
					}
					else if (openForm is CommonDialogFrame)
					{
						// Other common dialog frames, such as confirmation boxes, get the given
						// answer; setting DialogResult on a modal form closes it.
						openForm.DialogResult = answer;
					}
				}
			};
			timer.Start();
			try
			{
				job();
			}
			finally
			{
				// Disposed even when the job throws, so no stray timer answers dialogs in later
				// tests.
				timer.Dispose();
			}
		}

		private delegate void FormAction(Form form);

		/// <summary>
		/// The number of pages the preview window's document makes, as its preview draws them; closes it.
		/// </summary>
		private static int PreviewPages(Form form)
		{
			// Swaps in a PreviewPrintController, whose Print renders the pages into memory instead
			// of sending them to a printer; closing the form lets the call that showed it return.
			PrintDocument document = ((PrintPreviewDialog)form).Document;
			PreviewPrintController controller = new PreviewPrintController();
			document.PrintController = controller;
			document.Print();
			form.Close();
			return controller.GetPreviewPageInfo().Length;
		}

		[Fact]
		public void OrdersListShowsTheStatesOrdersWithTheirErrorsAndDeletesSeveral()
		{
			// Four orders: only the two placed ones that are not archived appear in the Placed
			// list, and the dispatched one never does.
			Order missing = NewOrder(1, 0, OrderState.Placed, 1);
			missing.Error = OrderErrors.ProductNotFound.ToString();
			missing.Save();
			NewOrder(2, 0, OrderState.Placed, 1);
			Order archived = NewOrder(3, 0, OrderState.Placed, 1);
			archived.IsArchived = true;
			archived.Save();
			NewOrder(4, 0, OrderState.Dispatched, 1);
			root = TaskFlowTests.StartRootTask();
			OrdersEditorTask orders = OpenOrders(root, OrderState.Placed);

			global::Janus.Windows.GridEX.GridEX grid = (global::Janus.Windows.GridEX.GridEX)Dialogs.FindControl(orders, "grdData");
			Assert.Equal(2, grid.RowCount);
			// The first row is the order with a product error and carries its icon as bytes; the
			// second row has no icon.
			DataRowView first = (DataRowView)grid.GetRow(0).DataRow;
			Assert.Equal(1, first["ServerId"]);
			Assert.IsType<byte[]>(first["order_error_image"]);
			Assert.Equal(DBNull.Value, ((DataRowView)grid.GetRow(1).DataRow)["order_error_image"]);
			// With both rows selected, one delete answered Yes removes both, while the dispatched
			// order stays.
			grid.SelectedItems.Add(0);
			grid.SelectedItems.Add(1);
			WithWindow(typeof(CommonDialogFrame), DialogResult.Yes, null, delegate { Assert.True(orders.DeleteCurrentRow()); });

			Assert.Empty(ReadOrders(OrderState.Placed));
			Assert.Equal(new ArrayList(new int[] { 4 }), ReadOrders(OrderState.Dispatched));
		}

		[Fact]
		public void OrdersListDrawsANormalOrderWithoutAnIcon()
		{
			NewOrder(5, 0, OrderState.Placed, 1);
			root = TaskFlowTests.StartRootTask();
			OrdersEditorTask orders = OpenOrders(root, OrderState.Placed);
			global::Janus.Windows.GridEX.GridEX grid = (global::Janus.Windows.GridEX.GridEX)Dialogs.FindControl(orders, "grdData");
			// The grid's first child is a DataGridView; it is drawn into a bitmap at a fixed size
			// so the icon cell at column 0 of row 0 can be inspected.
			DataGridView view = (DataGridView)grid.Controls[0];
			view.Size = new System.Drawing.Size(600, 200);
			System.Drawing.Rectangle icon = view.GetCellDisplayRectangle(0, 0, false);

			using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(600, 200))
			{
				view.DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, 600, 200));

				Assert.Equal(DBNull.Value, ((DataRowView)grid.GetRow(0).DataRow)["order_error_image"]);
				// A corner pixel equal to the centre pixel means nothing was painted in the cell.
				Assert.Equal(picture.GetPixel(icon.Left + 3, icon.Top + 3), picture.GetPixel(icon.Left + icon.Width / 2, icon.Top + icon.Height / 2));
			}
		}

		[Fact]
		public void OrderEditorKeepsTheChosenStateNotesAndPaymentMethodAndTheOrderIsNoLongerNew()
		{
			Order order = NewOrder(7, 0, OrderState.Placed, 1);
			// Marked new, so the catalogue counts one new order before editing.
			order.IsNew = true;
			order.PaymentMethodId = 2;
			order.Save();
			NewCustomer(order, "Ann Smith");
			Assert.Equal(1, OrderCatalogue.ActiveInstance.NewOrdersCount);
			root = TaskFlowTests.StartRootTask();
			OrdersEditorTask orders = OpenOrders(root, OrderState.Placed);
			((global::Janus.Windows.GridEX.GridEX)Dialogs.FindControl(orders, "grdData")).Row = 0;
			// Row 0 was made current above, so this opens the editor on that order.
			orders.EditCurrentRow();
			ITask editor = (ITask)orders.Children.Find(typeof(OrderEditorTask));

			UIComboBox methods = (UIComboBox)Dialogs.FindControl(editor, "cmbPmMethod");
			ArrayList names = new ArrayList();
			foreach (UIComboBoxItem item in methods.Items)
			{
				names.Add(item.Text);
			}
			// The online credit card method is not offered in the editor's list.
			Assert.False(names.Contains(OrderCatalogue.ActiveInstance.GetPaymentMethodById(OrderCatalogue.PayByCreditCardOnlineId).Name));
			// Method 3 is chosen by the position of its name in the list.
			methods.SelectedIndex = names.IndexOf(OrderCatalogue.ActiveInstance.GetPaymentMethodById(3).Name);
			UIComboBox states = (UIComboBox)Dialogs.FindControl(editor, "cmbStatus");
			foreach (UIComboBoxItem item in states.Items)
			{
				if (OrderState.Cancelled.Equals(item.Value))
				{
					states.SelectedItem = item;
				}
			}
			Dialogs.FindControl(editor, "txtNote").Text = "called back";
			// Finish saves the editor; the order then reads back Cancelled, with the note and
			// method, is no longer new, and drops out of the Placed list.
			editor.Finish();

			Order saved = OrderCatalogue.ActiveInstance.GetOrderById(order.Id);
			Assert.Equal(OrderState.Cancelled.ToString(), saved.OrderState);
			Assert.Equal("called back", saved.Notes);
			Assert.Equal(3, saved.PaymentMethodId);
			Assert.False(saved.IsNew);
			Assert.Equal(0, OrderCatalogue.ActiveInstance.NewOrdersCount);
			Assert.Equal(0, orders.Data.Rows.Count);
		}

		[Fact]
		public void OrderSettingsKeepAnArchivePeriodOfOneTo365Days()
		{
			root = TaskFlowTests.StartRootTask();
			OrdersEditorTask orders = OpenOrders(root, OrderState.Placed);
			Exception refused = null;

			// The settings editor opens in a TaskForm; the action validates it with no days
			// chosen, then picks index 3 and closes the form with OK.
			WithWindow(typeof(TaskForm), DialogResult.OK, delegate(Form form)
			{
				OrderSettingsEditorTask task = (OrderSettingsEditorTask)TaskManager.GetTask(typeof(OrderSettingsEditorTask));
				UIComboBox days = (UIComboBox)form.Controls.Find("cmbDays", true)[0];
				days.SelectedIndex = -1;
				// Record.Exception catches what Validate throws, instead of letting it escape
				// inside the timer callback.
				refused = Record.Exception(delegate { task.Validate(); });
				days.SelectedIndex = 3;
				form.DialogResult = DialogResult.OK;
			}, delegate { orders.EditOrderSettings(); });

			Assert.IsType<ValidationException>(refused);
			// Index 3 is stored as an archive period of 15 days, read back through new
			// UserSettings.
			Assert.Equal(15, new UserSettings().GetOrderSettings().ArchivedPeriod);
		}

		[Fact]
		public void AllOrdersOpenInAPrintPreview()
		{
			NewCustomer(NewOrder(1, 1, OrderState.Placed, 1), "Ann Smith");
			NewCustomer(NewOrder(2, 0, OrderState.Completed, 2), "Bob Jones");
			root = TaskFlowTests.StartRootTask();
			OrdersEditorTask orders = OpenOrders(root, OrderState.Placed);
			int pages = 0;

			// PrintAllOrders shows a preview; the action counts its pages and closes it.
			WithWindow(typeof(PrintPreviewDialog), DialogResult.OK, delegate(Form form) { pages = PreviewPages(form); },
				delegate { orders.PrintAllOrders(); });

			Assert.True(pages > 0);
		}

		[Fact]
		public void OrdersReportPrintPreviewShowsTheReportedOrders()
		{
			NewOrder(1, 0, OrderState.Completed, 10.5);
			root = TaskFlowTests.StartRootTask();
			OrderReportEditorTask report = new OrderReportEditorTask();
			Assert.True(report.Start(root.CreateChildTaskContext(report, null)));
			// With all statuses shown, the one completed order is reported, and it fits on one
			// page.
			report.ShowAllStatuses = true;
			int pages = 0;

			WithWindow(typeof(PrintPreviewDialog), DialogResult.OK, delegate(Form form) { pages = PreviewPages(form); },
				delegate { report.PrintPreview(); });

			Assert.Equal(1, pages);
		}

		[Fact]
		public void LowStockReportListsTheMonitoredProductsAtOrUnderTheirLevel()
		{
			// M1 has 2 in stock against a low level of 5 and is listed; T1 has 50 and is not.
			NewProduct("M1", 2, 5);
			NewProduct("T1", 50, 5);

			DataTable data = new LslProductReportEditorTask().Data;

			Assert.Equal(1, data.Rows.Count);
			Assert.Equal("M1", data.Rows[0]["StockItemId"]);
		}

		[Fact]
		public void ProductReportListsTheProductsOnSale()
		{
			NewProduct("M1", 2, 5);
			NewProduct("T1", 50, 5);

			// Both products are on sale, whatever their stock level.
			Assert.Equal(2, new ProductReportEditorTask().Data.Rows.Count);
		}

		[Fact]
		public void WebsiteStatisticsWithoutAValidLicenceShowTheLicenceError()
		{
			root = TaskFlowTests.StartRootTask();
			WebsiteStatisticsViewTask statistics = new WebsiteStatisticsViewTask();

			Assert.True(statistics.Start(root.CreateChildTaskContext(statistics, null)));
			// Without a valid licence, activating sets the error text from the resources and loads
			// no address.
			statistics.Activate();

			Assert.Equal(statistics.ResourceCollection.RequireString("#licensenotfound"), statistics.ErrorText);
			Assert.Null(statistics.Uri);
		}

		[Fact]
		public void OrderDroppedOnAStateIsStoredInThatState()
		{
			Order order = NewOrder(101, 0, OrderState.Placed, 12.0);

			EditDispatchedOrdersAction dispatched = new EditDispatchedOrdersAction();
			DragEventArgs e = Dragging(order);
			// The action must accept the drag before Drop moves the order from Placed to
			// Dispatched.
			Assert.True(dispatched.IsDragAccepted(e));
			dispatched.Drop(e);

			Assert.Empty(ReadOrders(OrderState.Placed));
			Assert.Equal(new ArrayList(new int[] { 101 }), ReadOrders(OrderState.Dispatched));
		}

		[Fact]
		public void OnlyFinishedOrdersAreAcceptedForTheArchive()
		{
			EditArchivedOrdersAction archived = new EditArchivedOrdersAction();

			// Only finished orders, Completed, Cancelled and Returned, are accepted; Placed and
			// Dispatched are refused.
			Assert.False(archived.IsDragAccepted(Dragging(NewOrder(1, 0, OrderState.Placed, 1))));
			Assert.False(archived.IsDragAccepted(Dragging(NewOrder(2, 0, OrderState.Dispatched, 1))));
			Assert.True(archived.IsDragAccepted(Dragging(NewOrder(3, 0, OrderState.Completed, 1))));
			Assert.True(archived.IsDragAccepted(Dragging(NewOrder(4, 0, OrderState.Cancelled, 1))));
			Assert.True(archived.IsDragAccepted(Dragging(NewOrder(5, 0, OrderState.Returned, 1))));
		}

		[Fact]
		public void FinishedOrdersOlderThanTheArchivePeriodAreArchived()
		{
			// Orders 30 days old are past the archive period and those one day old are not, and
			// only finished states are archived, so the placed order stays.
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

			// Two completed orders give 10.5 + 20.0 = 30.5, compared to 6 decimals; the placed 5.0
			// is left out.
			Assert.Equal(2, report.OrderCount);
			Assert.Equal(30.5, report.TotalValue, 6);
		}

		[Fact]
		public void OrdersReportCountsTheOrdersOfTheChosenDaysInAnyCalendar()
		{
			NewOrder(1, 2, OrderState.Completed, 10.5);
			NewOrder(2, 1, OrderState.Completed, 20.0);
			NewOrder(3, 0, OrderState.Completed, 5.0);
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The Thai culture uses the Buddhist calendar, whose years differ from the Gregorian
			// ones, so the day filter has to hold under it; the culture is restored in finally.
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
			try
			{
				OrderReportEditorTask report = new OrderReportEditorTask();
				report.StateFilter = OrderState.Completed;
				// The range runs from two days ago to yesterday, so orders 1 and 2 fall inside it
				// and today's order 3 does not.
				report.DateFrom = DateTime.Today.AddDays(-2);
				report.DateTo = DateTime.Today.AddDays(-1);

				Assert.Equal(2, report.OrderCount);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void OrderReportsReadTheOrdersPlacedLaterOnTheirLastDay()
		{
			NewOrder(1, 1, OrderState.Completed, 10.5);
			NewOrder(2, 0, OrderState.Completed, 20.0);
			// Order 3 is placed tomorrow, after MaxDate; order 1 is yesterday at the current time
			// of day, after MinDate's midnight, so it is still read.
			NewOrder(3, -1, OrderState.Completed, 5.0);
			OrderReportCollection orders = new OrderReportCollection();
			orders.FilterState = OrderState.Completed;
			orders.MinDate = DateTime.Today.AddDays(-1);
			orders.MaxDate = DateTime.Now;
			// The default and summary queries are taken before ShowAll changes the default query,
			// which is then taken again; each of the three must read 2 rows.
			string[] queries = new string[] { orders.DefaultSelectQuery, orders.GetSummarySelectQuery(), null };
			orders.ShowAll = true;
			queries[2] = orders.DefaultSelectQuery;

			foreach (string query in queries)
			{
				OrderReportCollection read = new OrderReportCollection();
				using (DBReader reader = new DBReader(connection, query))
				{
					read.Read(reader);
				}
				Assert.Equal(2, read.Rows.Count);
			}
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

			// Handle adds each order's totals by type and counts it by state: sub totals 10 + 5 =
			// 15, tax 2, shipping 2 as delivery, and grand totals 12 + 7 = 19.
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
				// Paints inside a 700 by 900 area starting at (50, 50) on the page bitmap.
				PaintData paintData = new PaintData(graphics, new System.Drawing.Rectangle(50, 50, 700, 900), 50, false);
				int position = 0;
				// PrintNext returns the position to go on from, so the loop repeats until every
				// item is painted.
				while (position < sheet.Count)
				{
					position = sheet.PrintNext(paintData);
				}
			}

			Assert.False(sheet.HasMorePages);
			// Each item's Top lies below the top of the area and below the item before it.
			Assert.True(first.Top > 50);
			Assert.True(product.Top > first.Top);
			Assert.True(last.Top > product.Top);
		}
	}
}
