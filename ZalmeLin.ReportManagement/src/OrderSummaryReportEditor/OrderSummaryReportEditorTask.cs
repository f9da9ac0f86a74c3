/*
 * Builds an orders summary report over a date-filtered order collection: a 22-row label/figure
 * table of totals, status counts and payment-method counts, plus a table of the five most
 * purchased products. ApplyFilters is the refresh path. It pushes the chosen date range into the
 * collection, forces the base task to reload its data, then rebuilds the summary table through an
 * OrderSummoryInfo accumulator and raises SummaryOrdersDataChanged. SetUp runs that path once and
 * then refills the top-five table, which the date setters never touch. The date properties also
 * feed the header strings Date and SiteAndSpend.
 */
using System;
using System.ComponentModel;
using System.Data;

using NLog;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.OrderManagement;

namespace ZalmeLin.ReportManagement.OrderSummaryReportEditor
{
	public class OrderSummaryReportEditorTask : ReportCollectionEditorTask
	{
		/// <summary>
		/// Used only to log a failed top-five lookup in Fill5MostData.
		/// </summary>
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(OrderSummaryReportEditorTask));
		/// <summary>
		/// One accumulator kept for the task's lifetime; FillSymmaryData resets it before every
		/// pass, so figures from an earlier filter never carry over.
		/// </summary>
		private OrderSummoryInfo orderSummoryInfo = new OrderSummoryInfo();
		
		/// <summary>
		/// DateTime.MinValue and DateTime.MaxValue here mean "not chosen yet". The DateFrom and
		/// DateTo getters replace them lazily with the range of the loaded orders.
		/// </summary>
		private DateTime dateFrom = DateTime.MinValue;
		private DateTime dateTo = DateTime.MaxValue;
        private DateTime minDate = DateTime.MinValue;
        private DateTime maxDate = DateTime.MaxValue;

        /// <summary>
        /// Both tables are created once in InitTablesStructure and then only cleared and refilled,
        /// so references handed out by SummaryOrdersData and Most5Data stay valid across refreshes.
        /// </summary>
        private DataTable tblSummary;
        private DataTable tbl5Most;

		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// InitTablesStructure must run before SetUp or ApplyFilters, because both write into the
		/// tables it creates.
		/// </summary>
		public OrderSummaryReportEditorTask(Container container)
		{
			container.Add(this);
			InitializeComponent();
			InitTablesStructure();
		}

		public OrderSummaryReportEditorTask()
		{
			InitializeComponent();
			InitTablesStructure();
		}
		
		private void Init()
		{
			
		}

		/// <summary>
		/// Order matters: the base setup runs first, then the summary is rebuilt. tbl5Most is
		/// cleared before filling so repeated setups don't stack a second set of rows.
		/// </summary>
		protected override void SetUp()
		{
			base.SetUp();
			ApplyFilters();
			tbl5Most.Clear();
			Fill5MostData();
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TaskTitle = "Orders Summary Report";
		}
		#endregion

		#region Properies

		/// <summary>
		/// The base task works on the order collection, so the filtered orders are what Data and
		/// Collection.Rows expose.
		/// </summary>
		protected override AbstractDbObjectEntity Collection
		{
			get { return Orders; }
		}

		private OrderCollection orders = new OrderCollection();
		protected OrderCollection Orders
		{
			get
			{
				return orders;
			}
		}

		protected override Type RowEditorTaskType
		{
			get
			{
				return null;
			}
		}

		public override bool IsInsertOperationAllowed
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the earliest PlacedDate among the current rows, converted by
		/// DaylightSavingTimeToLocal. The scan starts at DateTime.Now, so the result is never later
		/// than now. For example, orders on the 3rd and the 10th with now being the 20th give the
		/// 3rd. With no rows it returns the unconverted current time.
		/// </summary>
		public DateTime MinDate
		{
			get
			{
				if (Collection.Rows.Count != 0)
				{
					DateTime minDate = DateTime.Now;

					foreach (Order order in Collection.Rows)
					{
						if (minDate > order.PlacedDate)
							minDate = order.PlacedDate;
					}

					return OrderCatalogue.ActiveInstance.DaylightSavingTimeToLocal(minDate);
				}

				return DateTime.Now;
			}
		}

		/// <summary>
		/// Mirror of MinDate. The scan starts at DateTime.Now, so the result is never earlier than
		/// now. With no rows it returns now plus one day, giving a non-empty default range.
		/// </summary>
		public DateTime MaxDate
		{
			get
			{
				if (Collection.Rows.Count != 0)
				{
					DateTime maxDate = DateTime.Now;

					foreach (Order order in Collection.Rows)
					{
						if (maxDate < order.PlacedDate)
							maxDate = order.PlacedDate;
					}

					return OrderCatalogue.ActiveInstance.DaylightSavingTimeToLocal(maxDate);
				}

				return DateTime.Now.AddDays(1);
			}
		}

		/// <summary>
		/// Reading this stores MinDate into the field but does not call ApplyFilters, so the
		/// collection keeps whatever bound it last received.
		/// </summary>
		public DateTime DateFrom
		{
			get
			{
				if (dateFrom == DateTime.MinValue)
					dateFrom = MinDate;
				return dateFrom;
			}
            set 
            {
                // The field must be assigned before ApplyFilters, because ApplyFilters reads the
                // field and not this property. Listeners are notified only after the summary has
                // been rebuilt.
                dateFrom = value;
				ApplyFilters();
				NotifyDateFromChanged();
            }
		}

		protected virtual void OnDateFromChanged(EventArgs e)
		{
			if (DateFromChanged != null)
				DateFromChanged(this, e);
		}

		protected void NotifyDateFromChanged()
		{
			OnDateFromChanged(EventArgs.Empty);
		}

		public DateTime DateTo
		{
			get
			{
				// Same lazy replacement as DateFrom, using MaxDate. The collection is not
				// re-filtered here.
				if (dateTo == DateTime.MaxValue)
					dateTo = MaxDate;
				return dateTo;
			}
            set
            {
                dateTo = value;
                ApplyFilters();
                NotifyDateToChanged();
            }
		}

		protected virtual void OnDateToChanged(EventArgs e)
		{
			if (DateToChanged != null)
				DateToChanged(this, e);
		}

		protected void NotifyDateToChanged()
		{
			OnDateToChanged(EventArgs.Empty);
		}

		public event EventHandler DateToChanged;

        #region Summary Orders

        /// <summary>
        /// Appends one line to the summary table. The label goes into the "Value" column and the
        /// figure into the "Name" column; both columns are string-typed.
        /// </summary>
        private void AddSummaryRow(string name, object data)
        {
            DataRow row = tblSummary.NewRow();
            row["Value"] = name;
            row["Name"] = data;
            tblSummary.Rows.Add(row);
        }

        /// <summary>
        /// Separator rows hold a single space in both columns, unlike caption rows, whose "Name" is
        /// an empty string.
        /// </summary>
        private void AddSummaryEmptyRow()
        {
            DataRow row = tblSummary.NewRow();
            row["Value"] = " ";
            row["Name"] = " ";
            tblSummary.Rows.Add(row);
        }

        private void AddSummaryCaptionRow(string caption)
        {
            DataRow row = tblSummary.NewRow();
            row["Value"] = caption;
            row["Name"] = "";
            tblSummary.Rows.Add(row);
        }

        private string TaxesText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "total_taxes_text");
            }
        }

        public string ProductTotalValue
        {
            get
            {
                return this.ProductValue.ToString("n2");
            }
        }

        public string ProductTotalValueText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "total_order_value_without");
            }
        }

        /// <summary>
        /// Counts rows of the base task's Data, not Collection.Rows, and returns 0 while Data is
        /// null.
        /// </summary>
        public int OrderCount
        {
            get
            {
                if (Data != null)
                    return this.Data.Rows.Count;

                return 0;
            }
        }
        public string TotalOrders
        {
            get
            {
                return this.OrderCount.ToString();
            }
        }

        public string TotalOrdersText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "total_pl");
            }
        }

        /// <summary>
        /// The period always runs from MinDate to the current moment, whatever DateFrom and DateTo
        /// are set to.
        /// </summary>
        public string TimeSpend
        {
            get
            {
                string siteCreatedFromLabel = ResourceMgr.GetRS(this.GetType(), "order_summary_period_from");
                string toLabel = ResourceMgr.GetRS(this.GetType(), "to");

                DateTime siteCreatedDate = MinDate;

                return String.Format("{0} {1} {2} {3} {4} {5}", siteCreatedFromLabel, siteCreatedDate.ToShortDateString(), siteCreatedDate.ToShortTimeString(), toLabel, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());

            }
        }

        /// <summary>
        /// Sums GetSubTotalByID once per order in the collection, one catalogue call per order. It
        /// is a separate calculation from the product total in the summary table, which comes from
        /// the per-type order totals.
        /// </summary>
        public double ProductValue
        {
            get
            {
                double totalProductValue = 0.0;

                foreach (Order order in Collection.Rows)
                {
                    totalProductValue += OrderCatalogue.ActiveInstance.GetSubTotalByID(order.Id);
                }


                return totalProductValue;
            }
        }

        private string DeliveryValueText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "total_delivery_charges");
            }
        }

        private string GrandTotalValueText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "tovw");
            }
        }

        private string WaitingProcessedText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "wait_process");
            }
        }

        private string InProgressText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "in_progress");
            }
        }

        private string DispatchedText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "dispatced");
            }
        }

        private string CompletedText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "completed");
            }
        }

        private string ReturnedText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "returned");
            }
        }

        private string CanceledText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "canceled");
            }
        }

        private string ArchivedText
        {
            get
            {
                return ResourceMgr.GetRS(this.GetType(), "archived");
            }
        }

        /// <summary>
        /// Column names here must match the names written in AddSummaryRow and Fill5MostData, or
        /// those row assignments fail.
        /// </summary>
        private void InitTablesStructure()
        {
            tblSummary = new DataTable();
            tblSummary.Columns.Add("Value", typeof(string));
            tblSummary.Columns.Add("Name", typeof(string));

            tbl5Most = new DataTable();
            tbl5Most.Columns.Add("Category", typeof(string));
            tbl5Most.Columns.Add("Id", typeof(string));
            tbl5Most.Columns.Add("Name", typeof(string));
            tbl5Most.Columns.Add("Units Sold", typeof(int));
            tbl5Most.Columns.Add("Subtotal", typeof(string));

        }

        public DataTable SummaryOrdersData
        {
            get
            {
                return tblSummary;
            }
        }        
        public event EventHandler SummaryOrdersDataChanged;

        /// <summary>
        /// Refresh path shared by SetUp and both date setters. It filters the collection, reloads
        /// the base data, rebuilds tblSummary, then notifies listeners.
        /// </summary>
        public void ApplyFilters()
        {
            orders.ShowAll = true;
            // Uses the raw fields. Before DateFrom or DateTo is read or set, these are still the
            // MinValue and MaxValue sentinels.
            orders.MinDate = dateFrom;
            // The upper bound is passed through DateTimeUtils.SafeAddDay before it reaches the
            // collection.
            orders.MaxDate = DateTimeUtils.SafeAddDay(dateTo);
 
            // The base data must be reloaded under the new bounds before FillSymmaryData walks
            // Collection.Rows.
            this.ForseDataChanged(false);
            FillSymmaryData();
            NotifySummaryOrdersDataChanged();
        }

        private string GetPaymentMethodCountString(string tektKey)
        {
            return ResourceMgr.GetRS(this.GetType(), tektKey);
        }

        /// <summary>
        /// Two passes. First every current order is fed to the accumulator; then the table is
        /// rebuilt in a fixed layout of 22 rows: blank, five totals rows, blank, status caption
        /// with seven counts, blank, payment caption with four counts, blank.
        /// </summary>
        private void FillSymmaryData()
        {
            orderSummoryInfo.Reset();

            foreach (Order order in Collection.Rows)
            {
                orderSummoryInfo.Handle(order);
            }

            tblSummary.Clear();

			AddSummaryEmptyRow();
            // This count comes from Collection.Rows, while OrderCount reads the base task's Data.
            AddSummaryRow(TotalOrdersText, Collection.Rows.Count);
            AddSummaryRow(ProductTotalValueText, orderSummoryInfo.ProductTotal.ToString("n2"));            
            AddSummaryRow(TaxesText, orderSummoryInfo.TaxTotal.ToString("n2"));
            AddSummaryRow(DeliveryValueText, orderSummoryInfo.DeliveryTotal.ToString("n2"));
            AddSummaryRow(GrandTotalValueText, orderSummoryInfo.GrandTotal.ToString("n2"));
			AddSummaryEmptyRow();            

            AddSummaryCaptionRow("Status Summary:");
            AddSummaryRow(WaitingProcessedText, orderSummoryInfo.PlacedOrdersCount);
            AddSummaryRow(InProgressText, orderSummoryInfo.InProgressOrdersCount);
            AddSummaryRow(DispatchedText, orderSummoryInfo.DispatchedOrdersCount);
            AddSummaryRow(CompletedText, orderSummoryInfo.CompletedOrdersCount);
            AddSummaryRow(ReturnedText, orderSummoryInfo.ReturnedOrdersCount);
            AddSummaryRow(CanceledText, orderSummoryInfo.CancelledOrdersCount);
            AddSummaryRow(ArchivedText, orderSummoryInfo.ArchivedOrdersCount);
            AddSummaryEmptyRow();

            AddSummaryCaptionRow("Payment Method Summary:");
            AddSummaryRow(GetPaymentMethodCountString("credit_card_online"), orderSummoryInfo.CreditCardOnlinePaymentMethodsCount);            
            AddSummaryRow(GetPaymentMethodCountString("card_phone"), orderSummoryInfo.CardPhonePaymentMethodsCount);
            AddSummaryRow(GetPaymentMethodCountString("postal_order"), orderSummoryInfo.PostalOrderPaymentMethodsCount);
            AddSummaryRow(GetPaymentMethodCountString("fax"), orderSummoryInfo.FaxPaymentMethodsCount);
            AddSummaryEmptyRow();
        }
                	
        /// <summary>
        /// Fills tbl5Most from the catalogue's top-five query. That query takes no date arguments,
        /// so the date filters don't affect it. An empty Category or StockItemId is shown as the
        /// localized "deleted" text.
        /// </summary>
        private void Fill5MostData()
        {
            PurchasedStatisticsCollection purchasedStaticticsCollection = null;
            try
            {
                purchasedStaticticsCollection = OrderCatalogue.ActiveInstance.Get5MostPurchasedProduct();
                string deletedMessage = ResourceMgr.GetRS(this.GetType(), "deleted");

                foreach (PurchasedStatistics row in (AbstractDbObjectEntity)purchasedStaticticsCollection)
                {
                    DataRow r = tbl5Most.NewRow();
                    r["Category"] = row.Category == "" ? deletedMessage : row.Category;
                    r["Id"] = row.StockItemId == "" ? deletedMessage : row.StockItemId;
                    r["Name"] = row.Name;
                    r["Units Sold"] = row.ProductCount;
                    r["Subtotal"] = row.Subtotal.ToString("n2");
                    tbl5Most.Rows.Add(r);
                }

                // Pads the table to exactly five rows with placeholder rows. For example, two
                // returned products get three placeholders. If five or more come back, nothing is
                // added and none are dropped.
                int rowsCount = tbl5Most.Rows.Count;
                if (rowsCount < 5)
                {
                    for (int i = rowsCount; i < 5; i++)
                    {
                        DataRow r = tbl5Most.NewRow();
                        r["Category"] = deletedMessage;
                        r["Id"] = deletedMessage;
                        r["Name"] = deletedMessage;
                        r["Units Sold"] = 0;
                        // The integer 0 goes into the string-typed Subtotal column, while real
                        // rows hold n2-formatted text.
                        r["Subtotal"] = 0;
                        tbl5Most.Rows.Add(r);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is only logged as a warning. Rows added before the failure stay in
                // the table and no padding is done.
                Logger.WarnException("DB version without statistics", e);
            }
        }
                
        public DataTable Most5Data
        {
            get
            {
                return tbl5Most;
            }
        }

        /// <summary>
        /// Header line with labelled current date and long time, followed by two newlines.
        /// </summary>
        public string Date
        {
            get
            {
                string dateLabel = ResourceMgr.GetRS(this.GetType(), "date");
                string timeLabel = ResourceMgr.GetRS(this.GetType(), "time");
                DateTime now = DateTime.Now;

                return String.Format("{0}  {1}     {2}  {3} {4}", dateLabel, now.ToShortDateString(), timeLabel, now.ToLongTimeString(), "\n\n");
            }
        }

        /// <summary>
        /// Combines the website label, the licensed domain and the TimeSpend period into a two-line
        /// header.
        /// </summary>
        public string SiteAndSpend
        {
            get
            {
                string siteName = ResourceMgr.GetRS(this.GetType(), "website");
                string siteDomain = LicenseUtils.GetLicense().Domain;

                return String.Format("{0} {1}\n{2}\n", siteName, siteDomain, TimeSpend);
            }
        }

        #endregion

        /// <summary>
        /// Raised at the end of every ApplyFilters, after tblSummary has been rebuilt.
        /// </summary>
        protected virtual void OnSummaryOrdersDataChanged(EventArgs e)
        {
            if (SummaryOrdersDataChanged != null)
                SummaryOrdersDataChanged(this, e);
        }

        protected void NotifySummaryOrdersDataChanged()
        {
			OnSummaryOrdersDataChanged(EventArgs.Empty);
        }

        public event EventHandler DateFromChanged;

		#endregion
	}
}
