/*
 * Builds printable order detail reports by appending Doc items to a PrintSheet, then shows the
 * result in a print preview dialog. CreateReport renders one order, while CreateAllOrders reads
 * orders with the collection's default query and renders each into the same sheet; each remembers
 * what it rendered in currentOrder or currentOrders. ModifyPrintPreviewDialog lays a
 * ToolBarButtonImitator over the preview's first toolbar button. That button's click handlers
 * reset the sheet, render the remembered orders again and print the new document. The derived
 * fonts come from the base font and are rebuilt whenever Font is set.
 */
using System;
using ZalmeLin.OrderManagement;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;
namespace ZalmeLin.ReportManagement
{
	using System.Drawing;
	using System.Windows.Forms;
	using ZalmeLin.ReportManagement.Catalogue.OrderDetailsReport;

	public class DetailsOrderReport : IDetailsOrderReport
	{
		/// <summary>
		/// Create appends to this sheet; nothing is cleared between calls except by Reset or by
		/// assigning PrintSheet.
		/// </summary>
		private PrintSheet sheet = new PrintSheet();
		private Font font = System.Windows.Forms.SystemInformation.MenuFont;
		private Font smallFont;
		private Font smallBoldFont;
		private Font bigFont;
		private Font bigBoldFont;
		private Font fontBold;
		/// <summary>
		/// Remembered by CreateReport and CreateAllOrders so the print handlers can rebuild the
		/// same report.
		/// </summary>
		private ZalmeLin.OrderManagement.Order currentOrder;
		private ZalmeLin.OrderManagement.OrderCollection currentOrders;
		/// <summary>
		/// One tooltip shared by every imitator button this report adds to a preview.
		/// </summary>
		private ToolTip toolTip = new ToolTip();

		/// <summary>
		/// Constructor
		/// </summary>
		public DetailsOrderReport()
		{
			// The derived sizes are two points below or above the base: a 9 point base gives 7
			// point small fonts and 11 point big fonts.
			smallFont = new Font(font.FontFamily, font.Size - 2);
			smallBoldFont = new Font(font.FontFamily, font.Size - 2, FontStyle.Bold);
			bigFont = new Font(font.FontFamily, font.Size + 2);
			bigBoldFont = new Font(font.FontFamily, font.Size + 2, FontStyle.Bold);
			fontBold = new Font(font.FontFamily, font.Size, FontStyle.Bold);
		}

		public void Reset()
		{
			// Replaces the sheet instead of clearing it, so a preview dialog that already holds
			// the old sheet's Document keeps that document.
			sheet = new PrintSheet();
		}
		/// <summary>
		/// Appends one order's report to the current sheet in a fixed order: header lines, customer
		/// invoice details, delivery address, product table, then totals and a closing separator.
		/// It does not reset the sheet, so repeated calls stack reports one after another.
		/// </summary>
		public void Create(ZalmeLin.OrderManagement.Order order)
		{
			sheet.Font = font;
			sheet.Caption = "Order Details Report";

			// Report caption
			DocString docCompany = new DocString(String.Format("Online Order Report (Order Id: {0})", order.ServerId));
			docCompany.StringAlignment = StringAlignment.Center;
			docCompany.Font = bigBoldFont;
			sheet.Printable.Add(docCompany);
			AddNormalDualString(" ", " ");
			AddNormalDualString("Order Id:", order.ServerId.ToString());
						
			System.DateTime occur = order.PlacedDate;
			// The placed date goes through ToLocalTime and then the catalogue's
			// DaylightSavingTimeToLocal before it is shown as a short date and a short time.
			occur = OrderCatalogue.ActiveInstance.DaylightSavingTimeToLocal(occur.ToLocalTime());
			AddNormalDualString("Order Date:", String.Format("{0}    {1}", occur.ToShortDateString(),
				occur.ToShortTimeString()));
			AddNormalDualString("Payment Type:",
				OrderCatalogue.ActiveInstance.GetPaymentMethodById(order.PaymentMethodId).Name);
			AddNormalDualString("Payment Reference:", ZalmeLin.ProductManagement.Catalogue.ActiveInstance.GetSSPById(order.SspId).Name);
			AddNormalDualString("Delivery",
				OrderCatalogue.ActiveInstance.GetShippingMethodById(order.ShippingMethodId).Name);
			AddNormalDualString(" ", " ");

			// Client info group caption
			DocGroupCaption docGroupCaption = new DocGroupCaption("Customer Details");
			docGroupCaption.Font = bigBoldFont;
			docGroupCaption.TextColor = Color.Blue;
			sheet.Printable.Add(docGroupCaption);

			// The empty second text gives a bold heading line with nothing on the right.
			AddBoldSmallGroupBody("Invoice Details:", "");
			
			ZalmeLin.OrderManagement.Customer cust =
				OrderCatalogue.ActiveInstance.GetCustomerByOrderId(order.Id);
			
			AddSmallGroupBody("Name:", cust.FullName);
			
			// Optional customer fields get a line only when they are neither null nor empty; the
			// other fields are always written.
			if(cust.CompanyName != null && cust.CompanyName != String.Empty)
			{
				AddSmallGroupBody("Company:", cust.CompanyName);
			}
			AddSmallGroupBody("Address Line 1:", cust.AddressLine1);
			if(cust.AddressLine2 != null && cust.AddressLine2 != String.Empty)
			{
				AddSmallGroupBody("Address Line 2:", cust.AddressLine2);
			}
			
			AddSmallGroupBody("Town/City:", cust.Town);
			
			
			if(cust.County != null  && cust.County != String.Empty)
			{
				AddSmallGroupBody("County/State:", cust.County);
			}
			AddSmallGroupBody("Post Code:", cust.PostCode);
			
			AddSmallGroupBody("Country:", cust.Country);
			
			AddSmallGroupBody("EMail:", cust.EMail);
			
			AddSmallGroupBody("Phone:", cust.Phone);
			if(cust.Fax != null && cust.Fax != String.Empty)
			{
				AddSmallGroupBody("Fax:", cust.Fax);
			}			

			AddSmallGroupBody(" ", " ");
			AddBoldSmallGroupBody("Deliver to:", "");

			if(order.ShippingAddressLine1 != String.Empty)
			{
				AddSmallGroupBody("Address Line 1:", order.ShippingAddressLine1);
				if(order.ShippingAddressLine2 != null && order.ShippingAddressLine2 != String.Empty)
				{
					AddSmallGroupBody("Address Line 2:", order.ShippingAddressLine2);
				}

				AddSmallGroupBody("Town/City:", order.ShippingTown);
				
				if(order.ShippingCounty != null  && order.ShippingCounty != String.Empty)
				{
					AddSmallGroupBody("County/State:", order.ShippingCounty);
				}
				AddSmallGroupBody("Post Code:", order.ShippingPostCode);
			
				AddSmallGroupBody("Country:", order.ShippingCountry);
			}
			else
			{
				AddSmallGroupBody("Address Line 1:", cust.AddressLine1);
				if(cust.AddressLine2 != null && cust.AddressLine2 != String.Empty)
				{
					AddSmallGroupBody("Address Line 2:", cust.AddressLine2);
				}
			
				AddSmallGroupBody("Town/City:", cust.Town);
			
			
				if(cust.County != null  && cust.County != String.Empty)
				{
					AddSmallGroupBody("County/State:", cust.County);
				}
				AddSmallGroupBody("Post Code:", cust.PostCode);
			
				AddSmallGroupBody("Country:", cust.Country);
			}

			// End caption
			DocGroupBody docGroupEnd = new DocGroupBody(" ", " ");
			docGroupEnd.Font = smallFont;
			docGroupEnd.EndLine = true;
			sheet.Printable.Add(docGroupEnd);

			// Blank line
			AddNormalDualString(" ", " ");
			
			docGroupCaption = new DocGroupCaption("Order Details");
			docGroupCaption.Font = bigBoldFont;
			docGroupCaption.TextColor = Color.Blue;
			sheet.Printable.Add(docGroupCaption);
			
			CreateProductDetails(order);

			docGroupEnd = new DocGroupBody(" ", " ");
			docGroupEnd.Font = smallFont;
			docGroupEnd.EndLine = true;
			sheet.Printable.Add(docGroupEnd);
			AddNormalDualString(" ", " ");
			string subtotalPrice;
			// Subtotal, delivery charge and order total use the n2 format, two decimals with group
			// separators in the current culture, so 1234.5 shows as 1,234.50 under en-US.
			subtotalPrice = OrderCatalogue.ActiveInstance.GetSubTotalByID( order.Id  ).ToString("n2");
			AddNormalDualString("Product Subtotal:", subtotalPrice);
			string delivaryPrice;
			delivaryPrice = OrderCatalogue.ActiveInstance.GetDeliveryChargesByID( order.Id ).ToString("n2");
			AddNormalDualString("Delivery Charge:", delivaryPrice);
			double vat;
			vat = OrderCatalogue.ActiveInstance.GetVatTotalByOrderId(order.Id);
			string vatText;
			// The VAT line is added only when the catalogue returns something other than
			// double.MinValue; the printed value comes from a second call.
			if(vat != double.MinValue)
			{
				vatText = "VAT: ";
				AddNormalDualString(vatText , OrderCatalogue.ActiveInstance.GetVatTotalByOrderId(order.Id).ToString("n2"));
			}
			OrderTotalCollection otColl = new OrderTotalCollection();
			// Each non-VAT tax total adds one line, labelled with its TaxTotalName and a trailing
			// colon.
			otColl = OrderCatalogue.ActiveInstance.GetTaxesWithoutVAT(order.Id);
			foreach(OrderTotal ot in otColl)
			{
				AddNormalDualString( ot.TaxTotalName + ":" , ot.TotalValue.ToString("n2"));
			}
		
			AddBoldNormalDualString("Order Total:", order.GrandTotal.ToString("n2"));
			
			sheet.Printable.Add(new DocSeparator());
		}

		/// <summary>
		/// Writes a six-column product table: a bold header, a solid black divider, then one
		/// small-font row per ordered product, each followed by its options.
		/// </summary>
		private void CreateProductDetails(ZalmeLin.OrderManagement.Order order)
		{
			string[] columns = new string[]{"No", "Id", "Name", "Qty", "Price", "SubTotal"};
			
			OrderProductCollection order2ProductColl;
				
			order2ProductColl = OrderCatalogue.ActiveInstance.GetOrderProductCollectionByOrderId(order.Id);
			
			int i = 0;

			DocMultistringGroupBody docGroupHeader = new DocMultistringGroupBody(columns);
			docGroupHeader.Font = fontBold;
			sheet.Printable.Add(docGroupHeader);
            
			RowDivider rowDivider = new RowDivider(System.Drawing.Drawing2D.DashStyle.Solid,
				Color.Black, 2);
			sheet.Printable.Add(rowDivider);

			foreach(OrderProduct orderProduct in order2ProductColl.Rows)
			{
				string[] row = new string[columns.Length];
				// No is the 1-based position and SubTotal is price times quantity, so a price of
				// 2.50 with quantity 3 prints 7.50.
				row[0] = (i+1).ToString();
				row[1] = orderProduct.StockItemId;
				row[2] = orderProduct.Name;
				row[3] = orderProduct.Quantity.ToString();
				row[4] = orderProduct.Price.ToString("n2");
				row[5] = (orderProduct.Price*orderProduct.Quantity).ToString("n2");
				++i;
				DocMultistringGroupBody docGroupBody = new DocMultistringGroupBody(row);
				docGroupBody.Font = smallFont;
				sheet.Printable.Add(docGroupBody);

				CreateProductOption(orderProduct);

				

				// A dotted divider separates products but none follows the last one: with three
				// products, dividers go after the first and second only.
				if (i != order2ProductColl.Rows.Count)
				{
					rowDivider = new RowDivider(System.Drawing.Drawing2D.DashStyle.Dot,		
						SystemColors.ControlDark, 2);

					sheet.Printable.Add(rowDivider);
				}
			}
		}

		/// <summary>
		/// Adds a blank line, then a bold Product Options heading only when the product has
		/// options, then one line per option as name: value with its price on the right.
		/// </summary>
		private void CreateProductOption(OrderProduct product)
		{
			AddSmallGroupBody(" ", " ");
			OrderProductOptionCollection optionCollection = OrderCatalogue.ActiveInstance.GetOrderProductOptionCollectionByProductId(product.Id);
			if(optionCollection.Rows.Count > 0)
			{
			AddBoldSmallGroupBody("Product Options:", " ");
			}

			foreach(OrderProductOption option in optionCollection)
			{
				AddSmallGroupBody(String.Format("{0}: {1}", option.Name, 
					                            option.OptionValue), "Price: " 
												+ option.Price.ToString("n2"));
			}
		}


		public Font Font
		{
			// Rebuilds all derived fonts from the new base; set it before Create, because items
			// already added keep the Font objects they were given.
			set
			{
				font = value;
				smallFont = new Font(font.FontFamily, font.Size - 2);
				smallBoldFont = new Font(font.FontFamily, font.Size - 2, FontStyle.Bold);
				bigFont = new Font(font.FontFamily, font.Size + 2);
				bigBoldFont = new Font(font.FontFamily, font.Size + 2, FontStyle.Bold);
				fontBold = new Font(font.FontFamily, font.Size, FontStyle.Bold);
			}
			get	{return font;}
		}
		
		private void AddNormalDualString(string text1, string text2)
		{
			DocDualString docString = new DocDualString(text1, text2);
			docString.Font = font;
			sheet.Printable.Add(docString);
		}

		private void AddBoldNormalDualString(string text1, string text2)
		{
			DocDualString docString = new DocDualString(text1, text2);
			// Builds a fresh bold font at the base size on every call, with the same face, size
			// and style as fontBold.
			docString.Font = new Font(font.FontFamily, font.Size, FontStyle.Bold);
			sheet.Printable.Add(docString);
		}

		private void AddSmallGroupBody(string text1, string text2)
		{
			DocGroupBody docBody = new DocGroupBody(text1, text2);
			docBody.Font = smallFont;
			sheet.Printable.Add(docBody);
		}

		private void AddBoldSmallGroupBody(string text1, string text2)
		{
			DocGroupBody docBody = new DocGroupBody(text1, text2);
			docBody.Font = smallBoldFont;
			sheet.Printable.Add(docBody);
		}

		public PrintSheet PrintSheet
		{
			set { sheet = value; }
			get {return sheet;}
		}

		#region IDetailsOrderReport Members


		/// <summary>
		/// Renders and previews one order; a missing order, or one with Id 0, throws InfoException
		/// instead.
		/// </summary>
		public void CreateReport(int orderId)
		{
			OrderCatalogue catalogue = OrderCatalogue.ActiveInstance;
			ZalmeLin.OrderManagement.Order order = catalogue.GetOrderById(orderId);
			currentOrder = order;
			if(order != null && order.Id != 0)
			{
				this.Create(order);    
				PrintPreviewDialog dlg = new PrintPreviewDialog();
				dlg.Document = sheet.Document;
				dlg.StartPosition = FormStartPosition.CenterParent;
				System.Drawing.Size primaryScreenSize = System.Windows.Forms.SystemInformation.PrimaryMonitorSize;
				// The preview is sized 100 pixels smaller than the primary monitor in each
				// direction, so a 1920 by 1080 screen gives 1820 by 980, and it is centered on its
				// parent.
				dlg.Size = new Size(primaryScreenSize.Width - 100, primaryScreenSize.Height - 100);
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportEditorPart));
				dlg.Icon = ((System.Drawing.Icon) resources.GetObject("notifyIcon1.Icon"));
				ModifyPrintPreviewDialog(dlg, false);
				// Any exception from ShowDialog is shown through DialogUtils.ShowInformation
				// instead of propagating, and the dialog is disposed either way.
				try
				{
					dlg.ShowDialog();
				}
				catch
				{
					DialogUtils.ShowInformation("#printer_not_vailable", true);
				}				

				dlg.Dispose();
			}
			else
			{
				throw new InfoException("#select_order_message");			
			}   
		}
		
		/// <summary>
		/// Reads orders with the collection's default query, disposing the reader even when reading
		/// fails, and renders them all into one sheet before the preview; with no orders it throws
		/// InfoException.
		/// </summary>
		public void CreateAllOrders()
		{  
			OrderCollection orderColl = new OrderCollection();
			DBReader dReader = new DBReader(ZalmeLin.OrderManagement.OrderCatalogue.ActiveInstance.Connection, 
				orderColl.GetDefaultQuery(), new object[0]);
			try
			{
				orderColl.Read(dReader);
			}
			finally
			{
				if(dReader != null)
				{
					dReader.Dispose();
				}
			}
			currentOrders = orderColl;
		
			if(orderColl.Rows.Count > 0)
			{
				foreach(ZalmeLin.OrderManagement.Order order in orderColl)
				{
					this.Create(order);
				}
				PrintPreviewDialog dlg = new PrintPreviewDialog();
				dlg.Document = sheet.Document;
				dlg.StartPosition = FormStartPosition.CenterParent;
				System.Drawing.Size primaryScreenSize = System.Windows.Forms.SystemInformation.PrimaryMonitorSize;
				dlg.Size = new Size(primaryScreenSize.Width - 100 , primaryScreenSize.Height - 100);
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportEditorPart));
				dlg.Icon = ((System.Drawing.Icon) resources.GetObject("notifyIcon1.Icon"));
				ModifyPrintPreviewDialog(dlg, true);
				try
				{
					dlg.ShowDialog();
				}
				catch
				{
					DialogUtils.ShowInformation("#printer_not_vailable", true);
				}
				dlg.Dispose();
			}
			else
			{
				throw new InfoException("#no_orders_for_printing");
			}
		}

		/// <summary>
		/// Finds the preview's ToolBar, taking the last one if several controls are toolbars, and
		/// covers its first button with an imitator that has the same position, size and tooltip
		/// and the first image-list image. The imitator's click goes to printAll_Click or to
		/// print_Click.
		/// </summary>
		private void ModifyPrintPreviewDialog(PrintPreviewDialog dlg, bool printAll)
		{
			ToolBarButtonImitator button = new ToolBarButtonImitator();
			ToolBar toolBar = null;
			foreach (Control control in dlg.Controls)
			{
				if (control is ToolBar)
				{
					toolBar = (ToolBar)control;
				}
			}
			toolBar.Controls.Add(button);
			button.Location = new Point(toolBar.Buttons[0].Rectangle.X,
				toolBar.Buttons[0].Rectangle.Y);
			button.Size = new Size(toolBar.Buttons[0].Rectangle.Width,
				toolBar.Buttons[0].Rectangle.Height);
			toolTip.SetToolTip(button, toolBar.Buttons[0].ToolTipText);
			button.Image = toolBar.ImageList.Images[0];
			if(printAll)
			{
				button.Click += new EventHandler(printAll_Click);
			}
			else
			{
				button.Click += new EventHandler(print_Click);
			}
		}

		private void print_Click(object sender, EventArgs e)
		{
			// Resetting before the rebuild gives a sheet holding only this order, and that new
			// sheet's Document is the one printed, not the one shown in the preview.
			this.Reset();
			this.Create(currentOrder);
			sheet.Document.Print();
		}
		private void printAll_Click(object sender, EventArgs e)
		{
			// Same rebuild as print_Click, but for every order that CreateAllOrders read.
			this.Reset();
			foreach(ZalmeLin.OrderManagement.Order order in currentOrders)
			{
				Create(order);
			}
			sheet.Document.Print();
		}
		#endregion
	}
}
