/*
 * Keeps a filtered order collection for a report and keeps its count, value total and change
 * events in step with the chosen filters. Each filter setter (state, dates, show-all) stores its
 * value and calls ApplyFilters. ApplyFilters pushes all four filter values into the collection,
 * refreshes data, re-sums the grand totals and raises the count and value events. The date bounds
 * start as MinValue/MaxValue markers, which the DateFrom and DateTo getters replace on first read.
 * SetUp runs the base setup and then applies the filters.
 */
namespace ZalmeLin.ReportManagement.OrderReportEditor 
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using ZalmeLin.Framework;
    using ZalmeLin.Framework.CommonUtils;
    using System.Runtime.CompilerServices;
    using ZalmeLin.OrderManagement;
    using ZalmeLin.ProductManagement;
    using ZalmeLin.ReportManagement;
    
    /// <summary>
    /// Summary description for OrderReportEditorTask.
    /// </summary>
    public class OrderReportEditorTask : ZalmeLin.ReportManagement.ReportCollectionEditorTask
    {
        private static NLog.Logger Logger = ZalmeLin.Framework.CommonUtils.LogUtils.GetEnabledLoggerFor(typeof(OrderReportEditorTask));
        public event EventHandler DateToChanged;
        public event EventHandler DateFromChanged;
        public event EventHandler TotalOrdersChanged;
        public event EventHandler OrdersTotalValueChanged;
        public event EventHandler TotalValueChanged;
		/// <summary>
		/// NotSelected is the starting state, and AllOrderState leaves it out of the selectable
		/// list.
		/// </summary>
		OrderState orderState = OrderState.NotSelected;
		/// <summary>
		/// MinValue and MaxValue mean "not chosen yet". ApplyFilters reads these fields directly,
		/// so until a getter replaces them the collection receives these extreme bounds.
		/// </summary>
		DateTime dateFrom = DateTime.MinValue;
		DateTime dateTo = DateTime.MaxValue;
		bool      showAllStatuses = false;
		
		
		#region Data Members

		System.ComponentModel.Container components = null;
		private double totalValue = 0.0;
		private OrderCollection orders = new OrderCollection();
		#endregion

		#region Constructors
		public OrderReportEditorTask(System.ComponentModel.Container container)
		{
			// Required for Win Form Designer Support
			container.Add(this);

			InitializeComponent();
		}
		#endregion

		public OrderReportEditorTask() : base()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TaskTitle = "Orders Report";
		}
		#endregion

		#region Implementation of abstract methods
        
		/// <summary>
		/// Returns the same instance as Orders, so counts, dates and sums all read the filtered
		/// collection.
		/// </summary>
		protected override ZalmeLin.Framework.AbstractDbObjectEntity Collection
		{
			get
			{
				return Orders;
			}
		}
        protected override void SetUp()
        {
            base.SetUp();
            this.ApplyFilters();
        }

		protected ZalmeLin.OrderManagement.OrderCollection Orders
		{
			get
			{
				return orders;
			}
		}	

        protected override System.Type RowEditorTaskType
        {
            get { return null ; }
        }
		#endregion

		#region Properties and Actions
		public OrderState StateFilter
		{
			get
			{
				return orderState;
			}
			set
			{
				orderState = value;
				ApplyFilters();
			}
		}

		/// <summary>
		/// Builds a "from … to …" line from the earliest placed date up to the current clock,
		/// ending in a newline. Resource strings are looked up by the runtime type.
		/// </summary>
		public string TimeSpend
		{
			get
			{
				string s = ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "order_report_from");
				string to = ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "to");
				DateTime d = MinDate;
				return string.Format("{0} {1} {2} {3} {4} {5} \n", s, d.ToShortDateString(), d.ToShortTimeString(),to,System.DateTime.Now.ToShortDateString(),System.DateTime.Now.ToShortTimeString());
			}
			
		}
		/// <summary>
		/// Counts Data rows and returns 0 when Data is null. TotalOrders counts Collection rows
		/// instead.
		/// </summary>
		public int OrderCount
		{
			get
			{
				if(Data != null)
					return this.Data.Rows.Count;
				else return 0;
			}
		}
        public string TotalOrders
        {
            get
            {
                string total_orders = ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "total_orders");
                return string.Format("{0} {1}", total_orders,this.Collection.Rows.Count);
            }
        }
		public double TotalValue
		{
			get
			{
				return totalValue;
			}
		}

		public string OrdersTotalValue
		{
			get
			{
				string total_orders_value = ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "total_orders_value");
                // The "n2" format gives two decimals with group separators, e.g. 1234.5 becomes
                // "1,234.50" in an English culture.
                return string.Format("{0} {1}", total_orders_value,this.TotalValue.ToString("n2"));
			}
		}

		protected void NotifyDateFromChanged()
		{
			OnDateFromChanged(EventArgs.Empty);
		}

		protected virtual void OnDateFromChanged(EventArgs e) 
		{
			if (DateFromChanged != null)
				DateFromChanged(this,e);
		}
		
		protected void NotifyDateToChanged()
		{
			OnDateToChanged(EventArgs.Empty);
		}

		protected virtual void OnDateToChanged(EventArgs e) 
		{
			if (DateToChanged != null)		DateToChanged(this, e);
		}
		protected virtual void OnDateToChangedChanged(EventArgs e) 
		{
			if (DateToChanged != null)
				DateToChanged(this,e);
		}

		protected virtual void OnDateFromChangedChanged(EventArgs e) 
		{
			if (DateFromChanged != null)
				DateFromChanged(this,e);
		}

		public System.DateTime MinDate
		{
			get
			{
				if (this.Collection.Rows.Count>0)
				{
					// The search starts at the current time, so if every placed date is later than
					// now, the current time is returned. The result is passed through
					// DaylightSavingTimeToLocal.
					System.DateTime minDate = System.DateTime.Now; 
					foreach(Order item in this.Collection.Rows)
					{
						if(minDate>item.PlacedDate)
							minDate = item.PlacedDate;
					}

					return OrderCatalogue.ActiveInstance.DaylightSavingTimeToLocal(minDate);
				}
				else
					return System.DateTime.Now;
			}
		}

		public System.DateTime MaxDate
		{
			get
			{
				if (this.Collection.Rows.Count>0)
				{
					// The search starts at MinValue, so any order raises it. An empty collection
					// yields this time tomorrow.
					System.DateTime maxDate = System.DateTime.MinValue; 
					foreach(Order item in this.Collection.Rows)
					{
						if(maxDate<item.PlacedDate)
							maxDate = item.PlacedDate;
					}
                    return OrderCatalogue.ActiveInstance.DaylightSavingTimeToLocal(maxDate);
				}
				else
					return System.DateTime.Now.AddDays(1);
			}
		}

		/// <summary>
		/// Starting processing date
		/// </summary>
		public DateTime DateFrom
		{
			get
			{
				// On the first read while unset, copies MinDate and raises DateFromChanged. It
				// does not call ApplyFilters, so the collection keeps its earlier lower bound
				// until another filter change.
				if(dateFrom==DateTime.MinValue)
				{
					dateFrom =this.MinDate;
					NotifyDateFromChanged();
				}
				return dateFrom;
			}
			set
			{
				dateFrom = value;
				ApplyFilters();
				NotifyDateFromChanged();
			}
		}

		public DateTime DateTo
		{
			get
			{
				// On the first read while unset, becomes the current time. No event is raised
				// here.
				if(dateTo==DateTime.MaxValue)
				{
					dateTo = System.DateTime.Now;
					return dateTo;
				}
				return dateTo;
			}
			set
			{
				dateTo = value;
				ApplyFilters();
				NotifyDateToChanged();
			}
		}
		public void ApplyFilters()
		{
			
			orders.StateFilter = orderState;
			orders.MinDate = dateFrom;
			// The lower bound goes in unchanged, while the upper bound goes through
			// DateTimeUtils.SafeAddDay.
			orders.MaxDate = DateTimeUtils.SafeAddDay(dateTo);
			orders.ShowAll = showAllStatuses;
			ForseDataChanged(false);
			// Totals are recomputed before TotalOrdersChanged fires, so its handlers already see
			// the new TotalValue.
			UpdateTotalValue();
			OnTotalOrdersChanged(EventArgs.Empty);
		}

		void UpdateTotalValue()
		{
			// Starts from zero and adds each row's GrandTotal, e.g. 10.5 and 4.5 give 15.0. It
			// then raises TotalValueChanged followed by OrdersTotalValueChanged.
			totalValue = 0.0;
			foreach(Order order in this.Collection.Rows)
			{
				totalValue +=order.GrandTotal;
			}
			OnTotalValueChanged(EventArgs.Empty);
			OnOrdersTotalValueChanged(EventArgs.Empty);
		}


		[StorageAttributeState(StorageState.None)]
		public System.Array AllOrderState
		{
			get
			{
				// Copies every OrderState value, removes NotSelected and returns an array typed as
				// OrderState.
				System.Collections.ArrayList states = new System.Collections.ArrayList(Enum.GetValues(typeof(OrderState)));
				states.Remove(OrderState.NotSelected);
				return states.ToArray(typeof(OrderState));
			}
		}

		/// <summary>
		/// Selector. Update the displayed orders to whatever criteria the user 
		/// has selected via ApplyFilters().
		/// </summary>
		public OrderState SelectedOrderState
		{
			get
			{
				return orderState;
			}

			// Shares the orderState field with StateFilter, so setting either one reapplies the
			// same filter.
			set
			{
				orderState = value;
				ApplyFilters();
			}
		}


		public bool ShowAllStatuses
		{
			get
			{
				return showAllStatuses;
			}

			set
			{
				showAllStatuses = value;
				ApplyFilters();
			}
		}
		protected virtual void OnTotalOrdersChanged(EventArgs e) 
		{
			if (TotalOrdersChanged != null)
				TotalOrdersChanged(this, e);
		}
		protected virtual void OnOrdersTotalValueChanged(EventArgs e) 
		{
			if (OrdersTotalValueChanged != null)
				OrdersTotalValueChanged(this, e);
		}
		protected virtual void OnTotalValueChanged(EventArgs e) 
		{
			if (TotalValueChanged != null)
				TotalValueChanged(this, e);
		}
		#endregion

	}
}
