/*
 * Lets a form edit one order and shows the order's customer, payment, shipping, product and total
 * details. SetUp starts an edit on the bound object and loads the customer, grand total and
 * payment method. Properties then read from or write to that order, and two properties build
 * DataTables from database collections for display. Commit marks the order as no longer new, and
 * SaveChangesToDb follows the base save with catalogue refresh notifications. SetUp must run
 * before any property that touches the order or customer, since both fields stay null until then.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.OrderManagement.OrderEditors {
    /// <summary>
    /// Every order field goes through the order obtained in SetUp, and the customer details go
    /// through a Customer looked up from that order's id.
    /// </summary>
    public class OrderEditorTask : BaseRowBridge {
        /// <summary>
        /// Raised only by the SelectedPaymentMethod setter, on every assignment, even when the same
        /// method is assigned again.
        /// </summary>
        public event EventHandler SelectedPaymentMethodNameChanged;
        /// <summary>
        /// Read once in SetUp and never refreshed, so GrandTotal and the task title keep the value
        /// from when editing began.
        /// </summary>
        private double grandTotal;

        /// <summary>
        /// Never null after SetUp, because a missing customer is replaced by an empty Customer, so
        /// the Customer properties can read it without checks.
        /// </summary>
        private Customer customer;
        private PaymentMethod paymentMethod;
        /// <summary>
        /// Set in SetUp and recomputed on every read of PaymentMethodId; false only for the
        /// pay-by-credit-card-online method.
        /// </summary>
        private bool allowEditPaymentMethod;
        private Order order = null;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Adding itself to the container lets the container dispose this task along with its other
        /// components.
        /// </summary>
        public OrderEditorTask(System.ComponentModel.Container container) {
            container.Add(this); 
            InitializeComponent();
        }

        public OrderEditorTask() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            TaskTitle = "";
        }

        protected override void SetUp() {
            base.SetUp ();
            // BeginEditAll returns the object under edit, and the cast requires it to be an Order.
            order = (Order) ObjectEditor .BeginEditAll();
            customer= OrderCatalogue.ActiveInstance.GetCustomerByOrderId(order.Id );

            // An order with no stored customer still gets a usable object, so the title and
            // Customer properties show its default values instead of failing.
            if(customer==null)
            {
                customer=new Customer();
            }
            grandTotal = OrderCatalogue.ActiveInstance.GetGrandTotalByID(order.Id);
            // Builds the resource text, the customer's full name, three spaces and the grand total
            // in "n2" format; a total of 1234.5 shows as 1,234.50 under an en-US culture.
            TaskTitle =
                String.Format("{0} {1}   {2}",
                    ResourceMgr.GetRS(GetType(), "#edit_order"),
                    customer.FullName, grandTotal.ToString("n2"));
            // Order returns the same order field loaded above, so this is the id of the order just
            // read.
            int id = Order.PaymentMethodId;
            paymentMethod = OrderCatalogue.ActiveInstance.GetPaymentMethodById(id);
            //if credit card online allow not edit payment method
            if(id==OrderCatalogue.PayByCreditCardOnlineId)
            {
                allowEditPaymentMethod=false;
            }
            //another payment methods, allow edit
            else
            {
                allowEditPaymentMethod=true;
            }
        }

        protected Order Order {
            get {return order;}
        }

        public int Id {
            get {return Order.Id; }
        }

        public String TransactionId {
            get {
                return Order.TransactionId;
            }
        }

        public DateTime PlacedDate {
            get {return Order.PlacedDate;}
        }

        public OrderState State {
            get {return Order.OrderStateTyped;}
            set {Order.OrderState = value.ToString();}
        }

        public String Note {
            get {return Order.Notes;}
            set {Order .Notes = value;}
        }

        /// <summary>
        /// The setter stores the method on the order first, so handlers of
        /// SelectedPaymentMethodNameChanged already see the new name.
        /// </summary>
        public PaymentMethod SelectedPaymentMethod {
            get {
                return this.Order.SelectedPaymentMethod;
            }
            set {
                this.Order.SelectedPaymentMethod = value;

                if (this.SelectedPaymentMethodNameChanged != null)
                    this.SelectedPaymentMethodNameChanged(this, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Reads the name from the order's selected method each time, so it follows the last value
        /// assigned through SelectedPaymentMethod.
        /// </summary>
        public string SelectedPaymentMethodName {
            get {
                return this.SelectedPaymentMethod.Name;
            }
        }
         
        /// <summary>
        /// The shipping method is looked up on every read, and an id with no matching method gives
        /// an empty string rather than null.
        /// </summary>
        public String ShippingMethodName {
            get {
                int id = Order.ShippingMethodId;
                Shipping shipping = OrderCatalogue.ActiveInstance.GetShippingMethodById(id);
                if (shipping == null) {
                    return "";
                }
                return shipping.Name;
            }
        }

        public string SecureServiceProviderName
        {
            get
            {
                // The secure service provider name is looked up only when PaymentMethodId is 0;
                // any other id gives an empty string.
                if (this.order.PaymentMethodId == 0)
                {
                    return Catalogue.ActiveInstance.GetSSPById(this.Order.SspId).Name;
                }

                return string.Empty;
            }
        }

        public bool DeliveryAddressTabVisible 
        {
            // The delivery tab is shown only when the first shipping address line is not empty as
            // judged by StringUtils.IsEmpty.
            get { return !StringUtils.IsEmpty(ShippingAddressLine1); }
        }

        public String Error {
            get {return Order.Error;}
            set {Order .Error = value;}
        }

        /// <summary>
        /// The credit-card-online method is left out, so it cannot be picked in the editor;
        /// ArrayList.Remove drops only the first element equal to it and does nothing when none
        /// matches.
        /// </summary>
        public PaymentMethod[] AllPaymentMethods{
            get{
                PaymentMethod[] array =  OrderCatalogue.ActiveInstance.AllPaymentMethods;
                ArrayList list = new ArrayList(array.Length);

                PaymentMethod payByCCOnline = OrderCatalogue.ActiveInstance.GetPaymentMethodById(OrderCatalogue.PayByCreditCardOnlineId);
                
                list.AddRange(array);
                list.Remove(payByCCOnline);
                return (PaymentMethod[]) list.ToArray(typeof(PaymentMethod));
            }
        }
        
        /// <summary>
        /// Archived is offered only when the current state is Completed, Cancelled or Returned; in
        /// any other state it is removed from the list.
        /// </summary>
        public Array AllOrderState{
            get {
                ArrayList list = new ArrayList(Order.AllOrderState);
                if (State != OrderState.Completed &&
                    State != OrderState.Cancelled &&
                    State != OrderState.Returned)
                    list.Remove(OrderState.Archived);  
                return (OrderState[]) list.ToArray(typeof(OrderState));
            }
        }
        
        public String PaymentTransaction {get    {return Order.PaymentTransaction; }}
        public string CustomerFullName {get{return customer .FullName;}}
        public string CustomerCompanyName{get{return customer .CompanyName;}}
        public bool CustomerAgreedFlag{get{return customer .AgreedFlag;}}
        public string CustomerAddressLine1 {get{return customer .AddressLine1;}}
        public string CustomerAddressLine2 {get{return customer .AddressLine2; }}
        public string CustomerTown {get{return customer .Town;}}
        public string CustomerCounty {get{return customer .County;}}
        public string CustomerCountry {get{return customer .Country;}}
        public string CustomerPostCode {get{return customer .PostCode;}}
        public string CustomerPhone {get{return customer .Phone;}}
        public string CustomerFax {get{return customer .Fax;}}
        public string CustomerEMail {get{return customer .EMail;}}
        public string CustomerNote {get{return customer .Notes;}}
        public string CustomerFirstName {get{return customer .FirstName;}}
        public string CustomerLastName {get{return customer .LastName; }}

        /// <summary>
        /// The collection is read before the table is shaped, because GetEmptyDataTable takes its
        /// columns from an empty row of that collection; each entity row is then copied into a new
        /// DataRow by the same reader.
        /// </summary>
        public DataTable ProductsData {
            get {
                DataTable result = new DataTable("orderProducts");
                IConnection conn = OrderCatalogue.ActiveInstance.Connection;
                //define the table structure
                OrderProductCollection col = (OrderProductCollection) ObjectUtils.CreateInstance(typeof(OrderProductCollection));
                col.OrderId = Id;
                DBReader reader = new DBReader(conn, col.DefaultSelectQuery);
                col.Read(reader);
                reader.GetEmptyDataTable(ref result, col.CreateEmptyRow());
                //fill data
                foreach(AbstractDbEntity row in col.Rows) {
                    DataRow dataRow = result.NewRow();
                    reader.WriteData(dataRow, row);
                    result.Rows.Add(dataRow);
                }
                return result;
            }
        }
        
        //these totals are put first, in this order
        private readonly string[] TotalsSortOrder = 
            new string[]{"Product Sub Total", "Delivery Charge", "VAT"};
        
        /// <summary>
        /// Builds a three-column table: the totals listed in TotalsSortOrder first, then any other
        /// totals, then "Grand Total" last.
        /// </summary>
        public DataTable TotalsData {
            get {
                DataTable result = new DataTable("orderTotals");
                
                IConnection conn = OrderCatalogue.ActiveInstance.Connection;
                //define the table structure
                OrderTotalCollection col = (OrderTotalCollection) ObjectUtils.CreateInstance(typeof(OrderTotalCollection));
                col.OrderId = Id;
                DBReader reader = new DBReader(conn, col.DefaultSelectQuery);
                col.Read(reader);
                
                result.Columns.Add("Sort Order", typeof(int));
                result.Columns.Add("Total Name", typeof(string));
                result.Columns.Add("Total Value", typeof(double));

                //remove duplicate names
                //"Grand Total" is allways sort last
                //another output total are sorted by {TotalsSortOrder} array
                Hashtable ht = new Hashtable();
                // The counter is shared by all repeated names, so totals named VAT, VAT, Discount,
                // Discount are stored as VAT, VAT(1), Discount and Discount(2).
                int i = 0;
                
                foreach(OrderTotal total in col.Rows) {
                    if (!ht.ContainsKey(total.TotalName)) ht.Add(total.TotalName, total.TotalValue);
                    else {
                        i++;
                        ht.Add(total.TotalName + "(" + i + ")", total.TotalValue);
                    }
                }

                //sort rows
                for(i = 0; i < TotalsSortOrder.Length; i++)
                {
                    if(ht.Contains(TotalsSortOrder[i]))
                    {
                        DataRow dataRow = result.NewRow();
                        dataRow["Sort Order"] = i;
                        dataRow["Total Name"] = TotalsSortOrder[i];
                        dataRow["Total Value"] = ht[TotalsSortOrder[i]];
                        result.Rows.Add(dataRow); 
                        // Removing each placed total leaves only the remaining totals for the
                        // loops below.
                        ht.Remove(TotalsSortOrder[i]);
                    }
                }
                //other totals
                foreach(string key in ht.Keys) {
                    if (key != "Grand Total")
                    {
                        DataRow dataRow = result.NewRow();
                        // Both branches give the current row count, so each row's Sort Order
                        // equals the number of rows added before it.
                        dataRow["Sort Order"] = result.Rows.Count > 0 ? result.Rows.Count : result.Rows.Count;
                        dataRow["Total Name"] = key;
                        dataRow["Total Value"] = ht[key];
                        result.Rows.Add(dataRow); 
                    }
                }
                //put final
                if(ht.Contains("Grand Total"))
                {
                    DataRow dataRow = result.NewRow();
                    dataRow["Sort Order"] = result.Rows.Count > 0 ? result.Rows.Count : result.Rows.Count;
                    dataRow["Total Name"] = "Grand Total";
                    dataRow["Total Value"] = ht["Grand Total"];
                    result.Rows.Add(dataRow); 
                    ht.Remove("Grand Total");
                }
                return result;
            }
        }

        public string ShippingAddressLine1    {get{return Order.ShippingAddressLine1;}}
        public string ShippingAddressLine2 {get{return Order.ShippingAddressLine2;}}
        public string ShippingTown {get{return Order.ShippingTown;}}
        public string ShippingCounty{get{return Order.ShippingCounty;}}
        public string ShippingCountry{get{ return Order.ShippingCountry;}}
        public string ShippingPostCode{get{  return Order.ShippingPostCode;}}

        public bool IsNew {
            get {
                return Order.IsNew;
            }
            // Setting IsNew to false also resets the catalogue hash; setting it to true only
            // updates the order.
            set {
                Order .IsNew = value;
                //reset hash when complete place order
                if (value==false) {
                OrderCatalogue.ActiveInstance.ResetHash();
                }
            }
        }

        public bool AllowEditPaymentMethod
        {
            get
            {
                return allowEditPaymentMethod;
            }
        }

        /// <summary>
        /// Always the inverse of AllowEditPaymentMethod, so the read-only display and the editable
        /// control never show at the same time.
        /// </summary>
        public bool ReadOnlyInfoPaymentMethod
        {
            get
            {
                return !allowEditPaymentMethod;
            }
        }

        public int ServerId
        {
            get
            {
                return Order.ServerId;
            }
        }

        public double GrandTotal
        {
            get
            {
                return grandTotal;
            }
        }

        /// <summary>
        /// Reading the id also reloads paymentMethod and recomputes allowEditPaymentMethod, so a
        /// change made through the setter affects AllowEditPaymentMethod only after this getter
        /// runs.
        /// </summary>
        public int PaymentMethodId
        {
            get
            {
                int id = Order.PaymentMethodId;
                paymentMethod = OrderCatalogue.ActiveInstance.GetPaymentMethodById(id);
                if(id==OrderCatalogue.PayByCreditCardOnlineId)
                {
                    allowEditPaymentMethod=false;
                }
                else
                {
                    allowEditPaymentMethod=true;
                }
                return id;
            }
            set
            {
                this.Order.PaymentMethodId = value;
            }
        }

        #region Send eMail
        /// <summary>
        /// Passes the customer's name and e-mail address with the order's server id; with the empty
        /// Customer created in SetUp, these are that object's defaults.
        /// </summary>
        public void SendEMail() { EMailUtils.BeginSendCustomerEMail(CustomerFullName, CustomerEMail, order.ServerId); }
        #endregion

        /// <summary>
        /// Sets the field on the order directly rather than through IsNew, so no hash reset happens
        /// here; SaveChangesToDb does it.
        /// </summary>
        protected override void Commit() {
            base.Commit ();
            order.IsNew = false;
        }

        /// <summary>
        /// The base save runs first, so the hash reset, catalogue change and new-order-count notice
        /// all follow the write to the database.
        /// </summary>
        protected override void SaveChangesToDb() {
            base.SaveChangesToDb();
            OrderCatalogue.ActiveInstance.ResetHash();
            Catalogue.ActiveInstance.ForseCatalogueChanged();
            OrderCatalogue.ActiveInstance.NotifyNewOrderCountChanged();
        }
    }
}
